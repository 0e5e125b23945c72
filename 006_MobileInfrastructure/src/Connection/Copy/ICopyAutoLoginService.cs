/*
 * Controls automatic login, which can be suspended and resumed, and reports the error of a failed
 * login.
 */
using System;
using Common.Domain.Connection;

namespace Mobile.Infrastructure.Connection.Copy
{
    public interface ICopyAutoLoginService
    {
        void Suspend();

        void Resume();

        event Action<Error> LoginFailed;
    }
}
