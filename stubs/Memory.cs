// Stand-in for the device library's native memory helper, which is not available here.
// Only the member that GAPIwrap calls: unmanaged memory for the 16-bit frame buffers.
using System;
using System.Runtime.InteropServices;

namespace JaltaTro
{
	public unsafe class Memory
	{
		public static void* Alloc(int size)
		{
			return Marshal.AllocHGlobal(size).ToPointer();
		}
	}
}
