/*
 * Base for a pending request. As an IEnumerator it can be yielded from a coroutine, with MoveNext
 * staying true until IsDone. Dispose follows the standard pattern, and the finalizer calls
 * Dispose(false).
 */
using System.Collections;
using System.Collections.Generic;


public abstract class BuildsLoaderOperation : IEnumerator, System.IDisposable
{
	public abstract bool IsDone();
	public abstract float Progress();
	public abstract string Error();
	public abstract BuildsDataResponse[] Results();
	public abstract BuildsDataResponse Result();
    protected BuildsLoaderOperation() {}
	protected abstract void Dispose(bool disposing);

    public object Current
    {
        get { return null; }
    }
    
    public bool MoveNext()
    {
        return !IsDone();
    }
    
    public void Reset()
    {
    }
    
    public void Dispose()
    {
		Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    
    ~BuildsLoaderOperation()
    {
        Dispose(false);
    }
}
