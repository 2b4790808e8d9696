using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed class EncodingContext
{
	public static readonly int Stage0 = 0;

	public static readonly int Stage1 = 10;

	public static readonly int Stage2 = 20;

	public static readonly int Stage3 = 30;

	public static readonly int Stage4 = 40;

	public static readonly int Stage5 = 50;

	public static readonly int Stage6 = 60;

	public static readonly int Stage7 = 70;

	private string participantId;

	private char[] password;

	private IByteStream digest;

	private readonly KeyBuffer random;

	private readonly BigInteger p;

	private readonly BigInteger q;

	private readonly BigInteger g;

	private string partnerId;

	private BigInteger x1;

	private BigInteger x2;

	private BigInteger gx1;

	private BigInteger gx2;

	private BigInteger gx3;

	private BigInteger gx4;

	private BigInteger b;

	private int state;

	/// <summary>
	/// All five arguments are required, and an empty password is rejected.
	/// </summary>
	public EncodingContext(string participantId, char[] password, CurveParameters parameters, IByteStream digest, KeyBuffer random)
	{
		Guard.NotNull(participantId, StringTable.Get(2071071673));
		Guard.NotNull(password, StringTable.Get(2071071661));
		Guard.NotNull(parameters, StringTable.Get(2071071580));
		Guard.NotNull(digest, StringTable.Get(2071071572));
		Guard.NotNull(random, StringTable.Get(2071071553));
		if (password.Length == 0)
		{
			throw new ArgumentException(StringTable.Get(2071071602));
		}
		this.participantId = participantId;
		// The password is copied, so later changes to the caller's array, such as clearing it, do
		// not affect this context.
		this.password = new char[password.Length];
		Array.Copy(password, this.password, password.Length);
		p = parameters.GetP();
		q = parameters.GetQ();
		g = parameters.GetG();
		this.digest = digest;
		this.random = random;
		// Every new context starts at Stage0. The stage constants are spaced by 10 (0, 10, … 70),
		// and state only ever holds one of them.
		state = Stage0;
	}
}
