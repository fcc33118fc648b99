/// <summary>
/// Values of MailSummuryInfo.mailtype.
/// </summary>
public enum MailType
{
    Mail = com.syvanex.mail.MailSummuryInfo.SYSTEM_MAIL,
    ItemMail = com.syvanex.mail.MailSummuryInfo.SYSTEM_ITEMMAIL,
    Message = com.syvanex.mail.MailSummuryInfo.SYSTEM_NOTICE,
}
