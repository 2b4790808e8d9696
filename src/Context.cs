using System.Collections.Generic;

internal sealed class Context : Encryptor2
{
    private readonly KeyBuffer key;
    public Context(KeyBuffer key)
    {
        if (key == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070984997));
        }
        this.key = key;
    }
}
