/*
 * Decodes packet fields from a byte array through a cursor, mostly big-endian, with 2-byte
 * unsigned counts in front of arrays, strings and nested buffers. ReadDataBuffer hands out a child
 * reader that shares the parent's array as a window starting at mOffset and moves the parent past
 * that window, so both can be read independently.
 */
using System;
using System.Text;

/// <summary>
/// Класс для чтения содержимого пакета
/// </summary>
public class ReadBinaryData
{
    private byte[] mData;
    /// <summary>
    /// Start of this reader's window inside mData; ptr and every position below are relative to it.
    /// </summary>
    private int mOffset = 0;
    private int ptr = 0;
    private int maxSize;

    public ReadBinaryData()
    {
    }

    /// <summary>
    /// Allocates storage but leaves Size at 0, so GetData returns null until Size is set.
    /// </summary>
    public ReadBinaryData(int size)
    {

        Size = 0;
        mData = new byte[size];
        maxSize = size;
    }

    public ReadBinaryData(byte[] data)
    {
        SetData(data);
    }

    public int Size { get; set; }

    /// <summary>
    /// Установить данные
    /// </summary>
    /// <param name="data"></param>
    public void SetData(byte[] data)
    {
        mData = data;
        ptr = 0;
        Size = data.Length;
        maxSize = Size;
    }

    /// <summary>
    /// Установить данные
    /// </summary>
    /// <param name="db"></param>
    public void SetData(ReadBinaryData db)
    {
        // GetPos is taken after the length is read, so the window starts past the prefix: a parent
        // at 10 reading length 5 yields window 12..16 and moves on to 17.
        mData = db.mData;
        ptr = 0;
        // The mask turns lengths of 0x8000 and above back into positive counts.
        Size = (db.ReadShort()) & 0xFFFF; // Длина данных DataBuffer
        maxSize = Size;
        mOffset = db.GetPos();
        db.ptr = db.ptr + Size;
    }

    /// <summary>
    /// Получить данные
    /// </summary>
    /// <returns></returns>
    public byte[] GetData()
    {
        // Copies the whole window regardless of how far ptr has moved.
        if (Size == 0)
        {
            return null;
        }

        var data = new byte[Size];
        Array.Copy(mData, mOffset, data, 0, Size);

        return data;
    }

    /// <summary>
    /// Текущая позиция
    /// </summary>
    /// <returns></returns>
    public int GetPos()
    {
        return mOffset + ptr;
    }

    /// <summary>
    /// Установить указатель
    /// </summary>
    /// <param name="pos"></param>
    public void SetPos(int pos)
    {
        // Positions at or beyond the window length are ignored without error.
        if (pos < maxSize)
        {
            ptr = pos;
        }
    }

    /// <summary>
    /// Длина данных
    /// </summary>
    public int GetSize()
    {
        return Size;
    }

    /// <summary>
    /// Прочитать 1 байт
    /// </summary>
    /// <returns></returns>
    public int Read()
    {
        // Masking returns 0..255; only the array's own bounds limit reads past Size.
        return mData[mOffset + ptr++] & (0xff);
    }

    public byte ReadByte()
    {
        return mData[mOffset + ptr++];
    }

    public bool ReadBoolean()
    {
        int result = Read();
        if (result == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Читать 2-байтовое значение
    /// </summary>
    /// <returns></returns>

    public short ReadShort()
    {
        // Bytes 0x12, 0x34 give 0x1234; the cast keeps the low 16 bits, so 0xFF, 0xFE gives -2.
        int r = Read() << 8;
        r |= Read();
        return (short)r;
    }

    public int ReadInt()
    {
        int r = (Read() << 24);
        r |= Read() << 16;
        r |= Read() << 8;
        r |= Read();
        return r;
    }

    public long ReadLong()
    {
        // Unlike the other readers, the first byte is least significant here: 01 00 00 00 00 00 00
        // 00 gives 1.
        long r = Read();
        r |= (uint) Read() << 8;
        r |= (uint) Read() << 16;
        r |= (long) Read() << 24;

        r |= (long) Read() << 32;
        r |= (long) Read() << 40;
        r |= (long) Read() << 48;
        r |= (long) Read() << 56;
        return r;
    }

    public byte[] ReadArray()
    {
        // A zero count yields null rather than an empty array.
        int len = ReadShort() & 0xFFFF; // Размер вложенного массива
        if (len == 0)
        {
            return null;
        }
        var t = new byte[len];

        for (int i = 0; i < len; ++i)
        {
            t[i] = ReadByte();
        }
        return t;
    }

    public byte[] ReadArray(int n)
    {
        var t = new byte[n];

        for (int i = 0; i < n; ++i)
        {
            t[i] = ReadByte();
        }
        return t;
    }

    public ReadBinaryData ReadDataBuffer()
    {
        var result = new ReadBinaryData();
        result.SetData(this);
        return result;
    }

    public short[] ReadShortArray()
    {
        int len = ReadShort() & 0xFFFF;
        if (len == 0)
        {
            return null;
        }

        var table = new short[len];
        for (int i = 0; i < len; ++i)
        {
            table[i] = ReadShort();
        }

        return table;
    }

    public int[] ReadIntArray()
    {
        int len = ReadShort() & 0xFFFF;
        if (len == 0)
        {
            return null;
        }

        var table = new int[len];
        for (int i = 0; i < len; ++i)
        {
            table[i] = ReadInt();
        }

        return table;
    }

    /// <summary>
    /// Прочитать строку из потока
    /// </summary>
    /// <returns></returns>
    public string ReadString()
    {
        var encoding = Encoding.UTF8;
        byte[] bytes = ReadArray();
        if (bytes == null)
        {
            // A zero-length string comes back as empty, not null.
            return string.Empty;
        }
        return encoding.GetString(bytes);
    }

    public float ReadFloat()
    {
        byte[] data = ReadArray(4);
        // Reverses the big-endian bytes into the little-endian order BitConverter expects on a
        // little-endian machine.
        Array.Reverse(data);
        float resFloat = BitConverter.ToSingle(data, 0);
        return resFloat;
    }

    public char ReadChar()
    {
        // Codes of 0x8000 and above arrive as negative shorts, which Convert.ToChar rejects with
        // OverflowException.
        return Convert.ToChar(ReadShort());
    }

    public float ReadShortFloat()
    {
        // Consumes one byte and returns it unscaled as 0..255.
        return Read();
    }
    
}
