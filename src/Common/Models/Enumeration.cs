/*
 * Enums for task kinds, a user's task status on a list item, and the outcome of an operation.
 */
namespace JALNOREL.Common.Models.Enumeration
{
    public enum TaskType
    {
        Insert,
        Update,
        Delete
    }

    public enum ListItemTaskStatus
    {
        WaitingForAnotherRole,
        WaitingForUserRole,
        TakenOverByUser,
        TakenOverByAnotherUser
    }

    /// <summary>
    /// Failed is zero and so the default, so an unset ResultCode reads as Failed.
    /// </summary>
    public enum ResultCode
    {
        Failed,
        Success
    }
}
