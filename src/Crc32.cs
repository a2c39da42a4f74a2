using System.Security.Cryptography;

/// <summary>
/// CRC-32 as a hash algorithm (HashHelper computes a file's CRC with it); the sum is written high byte first.
/// </summary>
public class Crc32 : HashAlgorithm
{
    readonly System.IO.Hashing.Crc32 crc = new System.IO.Hashing.Crc32();

    public Crc32()
    {
        HashSizeValue = 32;
    }

    public override void Initialize()
    {
        crc.Reset();
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        crc.Append(new System.ReadOnlySpan<byte>(array, ibStart, cbSize));
    }

    protected override byte[] HashFinal()
    {
        uint value = crc.GetCurrentHashAsUInt32();
        crc.Reset();
        return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
    }
}
