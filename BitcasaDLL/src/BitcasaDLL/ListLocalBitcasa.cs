/*
 * A plain data record holding a name, a 64-bit size and two timestamps.
 */
using System;
namespace BitcasaDLL
{
	public class ListLocalBitcasa
	{
		public string name;
		public Int64 size;
		public DateTime CreationTime;
		public DateTime LastWriteTime;
	}
}
