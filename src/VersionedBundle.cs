using System;

internal sealed partial class VersionedBundle : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly CertificateFile[] files;

	public int Version
	{
		get
		{
			return version.ToInt32();
		}
	}

	/// <summary>
	/// The version is always the default; the files array is stored as the result of CopyFiles.
	/// </summary>
	public VersionedBundle(CertificateFile[] files)
	{
		version = NumberWrapper.Default;
		this.files = CopyFiles(files);
	}

	/// <summary>
	/// A copy of the array, so later changes by the caller do not show through.
	/// </summary>
	private static CertificateFile[] CopyFiles(CertificateFile[] files)
	{
		return (CertificateFile[])files.Clone();
	}
}
