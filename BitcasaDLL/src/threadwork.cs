/*
 * Holds native resources: an HttpsClient, two NativeBlockHandle blocks, a std.vector buffer and
 * two handles that are closed with CloseHandle, along with public offset, len and flag fields.
 * Release frees each of the four owned pointers that is still set, first through its Module1 call
 * and then through delete, and nulls it so that a repeated Dispose skips it.
 */
using System;

unsafe class threadwork: IDisposable
{
	int retrymax = 5;

	HttpsClient* bitcasa;
	std.NativeBlockHandle * access_token;
	std.NativeBlockHandle * URI;
	int retrycount = 0;
	public bool partial;
	public void * readySlave;
	public void * readyMaster;
	public void* die;
	public void* failDownload;
	public long offset, len;
	public std.vector * buf;

	void Release()
	{
		Module1.CloseHandle(readySlave);
		Module1.CloseHandle(readyMaster);
		if (access_token!=null)
		{
			Module1.aag(access_token, true,0);
			Module1.delete(access_token);
			access_token = null;
		}
		if (URI != null)
		{
			Module1.aag(URI, true, 0);
			Module1.delete(URI);
			URI = null;
		}
		if (buf!=null)
		{
			Module1.adw(buf);
			Module1.delete(buf);
			buf = null;
		}
		if (bitcasa != null)
		{
			Module1.akm(bitcasa);
			Module1.delete(bitcasa);
			bitcasa = null;
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		if(disposing)
		{
			Release();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
