/*
 * Disposable contract for reading and exchanging single bytes by integer index.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

internal interface IByteChannel : IDisposable
{
    void TryRead(int index, out byte value);
    void Exchange(int index, ref byte value);
}
