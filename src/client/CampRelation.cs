namespace client
{
    /// <summary>
    /// Sides passed to EquipManager.getAvailActor: 0 lists the actors of both camps.
    /// </summary>
    public static class CampRelation
    {
        public const int Neutrality = 0;
        public const int Ally = 2;
    }
}
