using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// The overloads differ in return value: one consumes a Message, the other builds an IServiceBase
/// from Options.
/// </summary>
internal interface IMessageHandler
{
    void Handle(Message message);
    IServiceBase Handle(Options options);
}

internal interface IDataDecoder
{
    DecodedData Decode(byte[] data);
}

internal interface IDataWriter
{
    void Write(byte[] data);
    void WriteAt(long position, byte[] data);
}

/// <summary>
/// Transform returns an IByteBuffer, not a byte[], so callers can keep combining the result through
/// Apply.
/// </summary>
internal interface IDataTransform : IServiceBase
{
    IByteBuffer Transform(Owner owner, byte[] data);
}

internal interface IStreamWriter
{
    void Write(IKeyDeriver deriver);
    void Write(IServiceBase service);
    void Write(Descriptor descriptor);
    void Write(Stream stream);
    void Flush();
    void Copy(IServiceBase service);
    void Copy(Descriptor descriptor);
    void Copy(Stream stream);
    void Flush(Stream stream);
}

/// <summary>
/// Several Apply overloads return IByteBuffer so calls can be chained. The byte[] overloads return
/// plain arrays instead.
/// </summary>
internal interface IByteBuffer
{
    byte[] Apply(int index, byte[] data, int offset, int count);
    IByteBuffer Apply(int index, string text, byte[] data, int count);
    IByteBuffer Apply(int index, ReadOnlySpan<char> text, ReadOnlySpan<byte> data, int count);
    byte[] Apply(ByteSource source);
    void Apply(Span<byte> target);
    IByteBuffer Apply(int index, byte[] data, int count);
    IByteBuffer Apply(int index, ReadOnlySpan<byte> data, int count);
    /// <summary>
    /// This overload takes another IByteBuffer rather than raw bytes. Length gives that buffer's
    /// size.
    /// </summary>
    IByteBuffer Apply(int index, IByteBuffer other);
    int Length { get; }
}

internal interface IPayloadCodec
{
    byte[] Encode(DataNode node);
    bool IsValid(short code);
}

internal interface IStateHolder
{
    void SetState(KeyBase key);
    KeyState GetState();
}

/// <summary>
/// Configure takes the direction and the key, and must come before any Transform call that depends
/// on them.
/// </summary>
internal interface IBlockTransform2
{
    void Configure(bool forEncryption, KeyInfo key);
    byte Transform(byte input);
    void Transform(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
    void Transform(ReadOnlySpan<byte> input, Span<byte> output);
}

internal interface IRecordList
{
    int GetCount();
    FingerprintSource GetItem(int index);
    FingerprintSource GetItemAt(int index);
}

public interface INamedItem
{
    string GetName();
    void SetName(string name);
}

internal interface IProgressReporter
{
    void Report(long current, long total);
}

internal interface IKeyDeriver2
{
    byte[] DeriveKey(int length, byte[] secret, byte[] salt);
}

public interface IDisplayable
{
    string DisplayName { get; }
    IUnitProvider CompuType { get; }
    Func<double, double> To1UnitFunc { get; }
    Func<double, double> From1UnitFunc { get; }
    string GetDisplayText();
    string GetDisplayName();
    IUnitProvider GetUnitProvider();
}

/// <summary>
/// Open must come before any read and Close after the last one. ReadBits takes the bit count, mask
/// and shift as separate arguments.
/// </summary>
internal interface IBitReader
{
    void Open(Stream stream);
    void Close();
    byte ReadByte(int count);
    uint ReadBits(int count, uint mask, uint shift);
}

internal interface IChecksum
{
    int Compute(byte[] data, int length);
    int Compute(byte[] data);
}

internal interface ICounter
{
    long Value { get; }
    void Increment();
    void Add(int value);
    void Add(byte[] data);
    void Add(byte[] data, int offset, int count);
}

/// <summary>
/// Equals2 is named so that it does not clash with object.Equals. Ordering is compared through the
/// interface, not through T.
/// </summary>
internal interface IComparableQuantity<T>
{
    T GetValue();
    T GetDefault();
    bool IsZero();
    bool IsEmpty();
    bool Equals2(T other);
    bool IsLessThan(IComparableQuantity<T> other);
    bool IsGreaterThan(IComparableQuantity<T> other);
}

internal interface IBlockEncoder
{
    byte[] GetHeader();
    Stream Encode(ServiceCode code, int index, byte[] key, Stream input, int length);
    Stream Encode(ServiceCode code, int index, byte[] key, Stream input);
}

/// <summary>
/// The self-referencing constraint requires each unit system to be a struct naming itself. That
/// keeps descriptors of different systems from mixing at compile time.
/// </summary>
internal interface IUnitSystem<T> : IUnitProvider where T : struct, IUnitSystem<T>
{
    IUnitDescriptor<T> GetUnit2();
}

internal interface IPropertyBag
{
    Dictionary<string, int> GetProperties();
    object GetProperty(string name);
}

internal interface IProvider
{
    IResourceHandle Acquire();
}

/// <summary>
/// Extends IByteArrayWriter, so every store also offers positional byte read and write.
/// </summary>
internal interface IByteStore : IByteArrayWriter
{
    bool IsOpen();
    long Write(long position, byte value, bool flag);
    void Fill(long position, long count, byte value);
    void WriteSingle(long position, float value);
    void WriteDouble(long position, double value);
}

internal interface IUnitDescriptor<T> : IDisplayable where T : struct, IUnitSystem<T>
{
    IUnitSystem<T> GetSystem();
}

internal interface IStreamCombiner
{
    void Combine(Stream first, Stream second, long firstLength, long secondLength, IProgressReporter progress);
}

/// <summary>
/// Extends IBitReader, so every writer also supports Open, Close and the read methods.
/// </summary>
internal interface IBitWriter : IBitReader
{
    void WriteBits(uint value, uint count, uint mask, uint shift);
    uint WriteAll(uint[] values);
    void WriteBit(uint value);
}

internal interface IStreamSource
{
    Stream Open(DtcOrigin origin);
}

internal interface IResourceHandle
{
    bool IsValid();
    object GetResource();
    void Release();
}

internal interface ILogSink
{
    string Name { get; set; }
    void SetLevel(LogLevel level);
    void Attach(LogTarget target);
}

internal interface IFactory
{
    Channel Create(int index);
}

internal interface IWriter
{
    void Write(byte[] data);
}

internal interface IResettable2
{
    void Reset();
}

/// <summary>
/// Extends ILogger, so an implementation must also satisfy the Microsoft.Extensions.Logging
/// contract alongside these convenience overloads.
/// </summary>
internal interface ILogWriter : ILogger
{
    void Log(LogLevel level, object message);
    void Log(LogLevel level, DateTime time, object message);
    void Log(LogLevel level, object message, string category);
    void Log(object message);
    void Log(DateTime time, object message);
    void Log(object message, string category);
    void LogInfo(object message);
    void LogInfo(object message, string category);
    void LogDebug(object message);
    void LogDebug(object message, string category);
    void LogTrace(object message);
    void LogTrace(object message, string category);
    void LogWarning(object message);
    void LogWarning(object message, string category);
    void LogError(object message);
    void LogError(object message, string category);
}

internal interface IByteArrayWriter
{
    void WriteByte(long position, byte value);
    byte[] ReadBytes(long position, int count);
    void Read(long position, Span<byte> buffer);
    void Write(long position, ReadOnlySpan<byte> data);
}

internal interface IStreamReader
{
    void Open(Stream stream);
    void Attach(Stream stream);
    StreamReaderState GetReader();
}

/// <summary>
/// TResult is covariant and T is contravariant, so a step can be used where a more general result
/// or a more specific input is expected.
/// </summary>
internal interface IProgressStep<out TResult, in T> : IProgress<T>
{
    TResult Execute(T value);
}

/// <summary>
/// Configure must come before Process. Process returns an int count.
/// </summary>
internal interface IBlockProcessor2
{
    void Configure(bool forEncryption, CipherParameters parameters);
    int Process(byte[] input, int inputOffset, byte[] output, int outputOffset);
}

/// <summary>
/// Comparison and equality are declared on the interface, so values with different units can be
/// compared through GetBase.
/// </summary>
internal interface IUnitValue : IComparable<IUnitValue>, IEquatable<IUnitValue>
{
    double GetValue();
    double GetValue(IDisplayable unit);
    double GetBase();
    IDisplayable Unit { get; }
}

/// <summary>
/// Configure sets the direction and parameters, and the Encrypt and Decrypt overloads come after
/// it. The overloads that return int take a caller-supplied output array and offset.
/// </summary>
internal interface ICipherEngine2
{
    void Configure(bool forEncryption, CipherParameters parameters);
    int Encrypt(int length);
    int Decrypt(int length);
    byte[] Encrypt(byte[] input);
    byte[] Encrypt(byte[] input, int offset, int count);
    int Encrypt(byte[] input, byte[] output, int outputOffset);
    int Encrypt(byte[] input, int offset, int count, byte[] output, int outputOffset);
    byte[] Decrypt(byte[] input);
    byte[] Decrypt(byte[] input, int offset, int count);
    int Encrypt(byte[] output, int outputOffset);
    int Decrypt(byte[] input, byte[] output, int outputOffset);
    int Decrypt(byte[] input, int offset, int count, byte[] output, int outputOffset);
}

internal interface IFileStore
{
    IList<FileEntry2> ListFiles();
    void SaveFile(string name, byte[] data, string folder);
    void SaveFile(string name, Stream data, string folder);
    void SaveFile(string name, string text);
    void SaveFile(string name, byte[] data);
    void Rename(string oldName, string newName);
}

internal interface IStreamConsumer
{
    void Consume(Stream stream);
}

public interface IUnitProvider
{
    string DisplayName { get; }
    IDisplayable GetUnit();
}

internal interface IIndexedStore
{
    int this[int index] { get; set; }
}

internal interface IHeader
{
    byte Type { get; }
    byte Version { get; }
    byte ReadType();
    byte ReadVersion();
}

internal interface IRecordWriter
{
    void Write(Column[] columns, object[] values);
}

/// <summary>
/// Unit is redeclared with new to give the typed descriptor. Through IUnitValue the same object
/// shows the untyped IDisplayable.
/// </summary>
internal interface IMeasure<T> : IUnitValue, IComparable<IUnitValue>, IEquatable<IUnitValue>, IComparable<IMeasure<T>>, IEquatable<IMeasure<T>> where T : struct, IUnitSystem<T>
{
    new IUnitDescriptor<T> Unit { get; }
    double Convert(IUnitDescriptor<T> unit);
    IMeasure<T> GetMeasure(IUnitDescriptor<T> unit);
}

/// <summary>
/// Derives from IDisposable, so holders should dispose it. UpdateByte takes ref so it can change
/// the caller's byte.
/// </summary>
internal interface IByteReader : IDisposable
{
    void TryGetByte(int index, out byte value);
    void UpdateByte(int index, ref byte value);
}

internal interface IHashCalculator
{
    int Compute();
    int GetBlockSize();
    int Compute(byte[] input, int inputOffset, int length, byte[] output, int outputOffset, RandomNumberGenerator random);
}
