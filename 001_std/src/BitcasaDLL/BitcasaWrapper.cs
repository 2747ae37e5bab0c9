using System;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace BitcasaDLL
{
	public class BitcasaWrapper : IDisposable
	{
		unsafe BitcasaAPI* obj;

		unsafe public BitcasaWrapper()
		{
			// Allocates 400 bytes, matching the declared size of BitcasaAPI.
			BitcasaAPI* objTemp = (BitcasaAPI*)Module1.@new(400);
			// A failed allocation leaves obj null, and ReleaseObj then does nothing.
			obj = objTemp == null ? null : (BitcasaAPI*)Module1.aax(objTemp);
		}

		unsafe void ReleaseObj()
		{
			BitcasaAPI* obj = this.obj;
			if (obj != null)
			{
				// Teardown runs before delete, the same order threadwork.Release uses.
				Module1.aaz(obj);
				Module1.delete(obj);
			}
		}

		 protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				ReleaseObj();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	};
}
