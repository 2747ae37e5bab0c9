/*
 * Declares filetrans, the progress callback that receives a 64-bit byte count.
 */
using System;

namespace BitcasaDLL
{
	public delegate void filetrans(Int64 transbyte);
};
