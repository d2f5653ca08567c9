/*
 * One interface raises permission results. The other raises explain, non-explain, already and
 * failed events with their own argument types.
 */
using System;

interface IPermissionResultListener{
    event EventHandler<ResultEventArgs> OnResult;
}

interface IPermissionCheckListener{
    event EventHandler<CheckEventArgs> OnExplain;
    event EventHandler<CheckEventArgs> OnNonExplain;
    event EventHandler<CheckEventArgs> OnAlready;
    event EventHandler<ErrorEventArgs> OnFailed;
}
