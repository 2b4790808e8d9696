using System;

sealed class AsymmetricSigner : IDataTransform, IServiceBase
{
    protected readonly Context privateKey;
    protected readonly Descriptor publicKey;
    protected readonly KeyMaterial parameters;

    public AsymmetricSigner(Context privateKey, Descriptor publicKey, KeyMaterial easyEncodingFormat)
    {
        if (privateKey == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2070985188));
        }
        if (publicKey == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2070985107));
        }
        // Checks run in this order, so the first failing argument decides the exception. The
        // parameters must also pass afog() and be a CurveInfo2, otherwise the message names the
        // actual type.
        if (publicKey.bmlk())
        {
            throw new ArgumentException(StringTable.vqk(2071187157), StringTable.vqk(2070985102));
        }
        if (easyEncodingFormat == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2070985093));
        }
        if (!easyEncodingFormat.afog())
        {
            throw new ArgumentException(StringTable.vqk(2070984751), StringTable.vqk(2070985136));
        }
        if (!(easyEncodingFormat is CurveInfo2))
        {
            throw new ArgumentException(StringTable.vqk(2070985164) + easyEncodingFormat.GetType().FullName);
        }
        this.privateKey = privateKey;
        this.publicKey = publicKey;
        parameters = easyEncodingFormat;
    }
}
