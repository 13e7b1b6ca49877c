namespace UHPC_Control
{
    // Added 06/28/2020 to help bubble up file state errors
    public enum FileActionState
    {
        SUCCESS,
        FILE_NOT_FOUND,
        ALREADY_EXISTS,
        UNAUTHORIZED_ACCESS,
        DIRECTORY_NOT_FOUND,
        NULL_OR_EMPTY_PATH,
        UNKNOWN_EXCEPTION
    }
}
