using Xunit;

namespace Program.Tests;

public class ChecksumTests
{
    [Fact]
    public void Crc32TableIsTheReflectedStandardPolynomial()
    {
        Assert.Equal(0u, Crc32Calculator.crcTable[0]);
        Assert.Equal(0x77073096u, Crc32Calculator.crcTable[1]);
        Assert.Equal(0x2D02EF8Du, Crc32Calculator.crcTable[255]);
    }
}
