internal sealed class Token2
{
    private string fileName;
    private bool isLocal;
    private System.DateTime timestamp;
    private string checksum;
    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }
}
