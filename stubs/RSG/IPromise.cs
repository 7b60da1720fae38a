// Stand-in for the RSG promise library's IPromise<T>: a value that arrives or fails once.
using System;

namespace RSG
{
    public partial interface IPromise<PromisedT>
    {
        IPromise<PromisedT> Then(Action<PromisedT> onResolved, Action<Exception> onRejected);
    }
}
