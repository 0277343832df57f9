using System;
using Suitcase.DataObjects;

namespace Suitcase
{
    /// <summary>
    /// A message of the core, with its data object.
    /// </summary>
    public class CoreMessageEventArgs<T> : EventArgs
    {
        public T Data { get; set; }
    }

    public class ShowLoginViewEventArgs : CoreMessageEventArgs<ShowLoginViewDO> { }

    public class SetLoginErrorEventArgs : CoreMessageEventArgs<LoginErrorDO> { }

    public class SetVaultLocationCompletedEventArgs : CoreMessageEventArgs<SetVaultLocationCompletedDO> { }
}
