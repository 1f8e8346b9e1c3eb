using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CyleDor.MJIO;
using Xunit;

// The launcher keeps its game folder in the working directory, which every test shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fendetor.Tests
{
    /// <summary>
    /// A fresh game folder as the working directory, the way the launcher is started.
    /// </summary>
    public sealed class GameFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fendetor-" + Guid.NewGuid().ToString("N"));

        public GameFolder()
        {
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// Writes page text the way the launcher reads it: (tag byte, length-prefixed UTF-8) records,
    /// XORed with a four-byte key whose first two bytes lead the text and last two end it.
    /// </summary>
    public static class Page
    {
        public static string encode(IEnumerable<KeyValuePair<byte, string>> records, byte[] key)
        {
            var plain = new List<byte>();
            foreach (var record in records)
            {
                byte[] text = Encoding.UTF8.GetBytes(record.Value);
                plain.Add(record.Key);
                plain.AddRange(BitConverter.GetBytes(text.Length));
                plain.AddRange(text);
            }
            var coded = new List<byte> { key[0], key[1] };
            for (int i = 0; i < plain.Count; i++)
                coded.Add((byte)(plain[i] ^ key[i % 4]));
            coded.Add(key[2]);
            coded.Add(key[3]);
            return MJCryptor.toHexString(coded.ToArray(), ",");
        }
    }
}
