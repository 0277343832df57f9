namespace Suitcase.UICoreInterface
{
    /// <summary>
    /// The error codes of the core. The values are the numbers the core sends.
    /// </summary>
    public enum AgentError
    {
        ConnectionFailed = 1,
        SignInInternalServerError = 2,
        AuthenticationError = 3,
        AccountOverusedError = 4,
        NoValidSerialNumbersError = 5,
        SessionTimedOutError = 6,
        SessionDeletedError = 7,
        OutOfDateClientError = 8,
        VaultUserMismatchError = 9,
        VaultNotFoundError = 10,
        VaultCreationError = 11
    }
}
