public sealed partial class StatusNotice
{
    private bool transmit;
    private string _Description;


    /// <summary>
    /// forTransmit goes through wbi into transmit, and the description through the Description
    /// setter. Neither is validated, so a null description is kept.
    /// </summary>
    public StatusNotice(bool forTransmit, string _Description)
    {
        wbi(forTransmit);
        this.Description = _Description;
    }

    public string Description
    {
        get
        {
            return this._Description;
        }
        set
        {
            this._Description = value;
        }
    }

    private void wbi(bool forTransmit)
    {
        this.transmit = forTransmit;
    }
}
