// NGUI stand-in (plain replacement for the NGUI kit; see README).
using System.IO;
using System.Text;

/// <summary>Reads UTF-8 text line by line; a leading BOM is skipped.</summary>
public class ByteReader
{
    private readonly StringReader reader_;

    public ByteReader(byte[] bytes)
    {
        string text = bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
        if (text.Length > 0 && text[0] == '\uFEFF')
        {
            text = text.Substring(1);
        }

        reader_ = new StringReader(text);
    }

    /// <summary>The next line without its line break ("\r\n", "\n" or "\r"); null at the end.</summary>
    public string ReadLine()
    {
        return reader_.ReadLine();
    }
}
