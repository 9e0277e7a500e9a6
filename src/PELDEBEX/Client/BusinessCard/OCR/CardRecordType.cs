namespace PELDEBEX.Client.BusinessCard.OCR {
    /// <summary>
    /// 名片字段；Tel、Fax、Email、Address 可有多个值，每行一个
    /// </summary>
    public enum CardRecordType { FirstName, LastName, Title, Company, Tel, Fax, Email, Address }
}
