using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class OperationBuilder : IResettable
{
	private sealed partial class ChunkStep : OperationStep
	{
		internal SubkeyBlock subkeyBlock;

		internal bool useSubkey;

		internal byte[][] chunks;

		internal ChunkStep(SubkeyBlock subkeyBlock, bool useSubkey)
		{
			this.subkeyBlock = subkeyBlock;
			this.useSubkey = useSubkey;
		}
	}

	private sealed partial class ContextStep : OperationStep
	{
		private readonly BufferedReaderBase reader;

		internal ContextStep(SymmetricAlgorithm2 algorithm, BufferedReaderBase reader, CodeBase code)
		{
			this.algorithm = algorithm;
			this.reader = reader;
			this.code = code;
		}
	}

	private abstract class OperationStep : AttributeBase
	{
		protected byte[] data;

		protected SymmetricAlgorithm2 algorithm;

		protected CodeBase code;

		public abstract void ProcessPayload(byte[] payload, KeyBuffer keyBuffer);
	}

	private readonly List<OperationStep> steps = new List<OperationStep>();

	private CompressionStream compressionStream;

	private TransformStream transformStream;

	private PacketWriter writer;

	private bool primaryOption;

	private bool secondaryOption;

	private EncryptionSettings settings;

	private readonly SymmetricAlgorithm2 algorithm;

	private readonly KeyBuffer keyBuffer;

	public OperationBuilder(SymmetricAlgorithm2 algorithm)
	{
		this.algorithm = algorithm;
		keyBuffer = RandomFactory.CreateDefault();
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, bool primaryOption)
	{
		this.algorithm = algorithm;
		this.primaryOption = primaryOption;
		keyBuffer = RandomFactory.CreateDefault();
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, KeyBuffer keyBuffer)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109056));
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, bool primaryOption, KeyBuffer keyBuffer)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109119));
		this.primaryOption = primaryOption;
	}

	public OperationBuilder(SymmetricAlgorithm2 algorithm, KeyBuffer keyBuffer, bool secondaryOption)
	{
		this.algorithm = algorithm;
		this.keyBuffer = keyBuffer ?? throw new ArgumentNullException(StringTable.Get(2071109098));
		this.secondaryOption = secondaryOption;
	}
}
