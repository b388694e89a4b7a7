// Stand-in for the C runtime helpers that the native press-control communication library's C++/CLI wrapper
// (part 004) calls: operator new/delete, new[]/delete[], memcpy_s and std::string assignment.
// They work for real, on the unmanaged heap (Marshal.AllocHGlobal / FreeHGlobal).
using System;
using System.Runtime.InteropServices;

public class NativeModule
{
    private const int EINVAL = 22;
    private const int ERANGE = 34;

    /// <summary>operator new: a zero-filled block of <paramref name="size"/> bytes.</summary>
    public static unsafe void* @new(uint size)
    {
        IntPtr memory = Marshal.AllocHGlobal(new IntPtr(size == 0 ? 1 : (long)size));
        Clear((byte*)memory, size);
        return (void*)memory;
    }

    /// <summary>operator delete.</summary>
    public static unsafe void delete(void* memory)
    {
        if (memory != null)
        {
            Marshal.FreeHGlobal(new IntPtr(memory));
        }
    }

    /// <summary>operator new[].</summary>
    public static unsafe void* pg(uint size)
    {
        return @new(size);
    }

    /// <summary>operator delete[].</summary>
    public static unsafe void pi(void* memory)
    {
        delete(memory);
    }

    /// <summary>memcpy_s: copies <paramref name="count"/> bytes; 0 on success, an errno value otherwise.</summary>
    public static unsafe int memcpy_s(void* destination, uint destinationSize, void* source, uint count)
    {
        if (count == 0)
        {
            return 0;
        }
        if (destination == null)
        {
            return EINVAL;
        }
        if (source == null || count > destinationSize)
        {
            Clear((byte*)destination, destinationSize);
            return source == null ? EINVAL : ERANGE;
        }
        Buffer.MemoryCopy(source, destination, destinationSize, count);
        return 0;
    }

    /// <summary>
    /// std::string::assign(source, position, count) on the 28-byte x86 layout 004 uses:
    /// +0 16-byte inline buffer or pointer to the heap text, +16 length, +20 capacity (inline while below 16).
    /// </summary>
    public static unsafe void* mb(void* target, void* source, uint position, uint count)
    {
        byte* sourceText = SizeOrCapacity(source, 20) < 16 ? (byte*)source : (byte*)*(int*)source;
        uint length = SizeOrCapacity(source, 16);
        if (position > length)
        {
            throw new ArgumentOutOfRangeException("position");
        }
        count = Math.Min(count, length - position);
        byte* text = (byte*)target;
        if (count >= 16)
        {
            text = (byte*)@new(count + 1);
            *(int*)target = (int)text;
        }
        Buffer.MemoryCopy(sourceText + position, text, count, count);
        text[count] = 0;
        *(uint*)((byte*)target + 16) = count;
        *(uint*)((byte*)target + 20) = Math.Max(count, 15u);
        return target;
    }

    private static unsafe void Clear(byte* memory, uint size)
    {
        for (uint i = 0; i < size; i++)
        {
            memory[i] = 0;
        }
    }

    private static unsafe uint SizeOrCapacity(void* text, int offset)
    {
        return *(uint*)((byte*)text + offset);
    }
}
