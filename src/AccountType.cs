public enum AccountType
{
    /// <summary>
    /// REGISTERED is 0, the default value for the first member.
    /// </summary>
    REGISTERED,
    TYPE1 = 1,
    TYPE7 = 7,
}
