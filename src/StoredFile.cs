using System;

internal sealed class StoredFile
{
	private string fileName;

	private byte[] contents;

	private bool isDirty;

	private DateTime modifiedTime;

	private string source;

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
