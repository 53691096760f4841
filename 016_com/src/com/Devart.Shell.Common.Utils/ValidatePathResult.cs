/*
 * Path validation result codes, with Done as zero. Success and Ok equal Done, and AlreadyExists,
 * NotExists, FileNotFound and Cancel share the values of other members, so a switch cannot list an
 * alias beside the member it equals.
 */
namespace Devart.Shell.Common.Utils
{
    public enum ValidatePathResult
    {
        Done,
        InvalidFileName = 0x1,
        FileAlreadyExist = 0x2,
        FolderNotExist = 0x4,
        FileNotExist = 0x8,
        InvalidFolder = 0x10,
        FolderIsNotSpecified = 0x20,
        UserCancel = 0x40,
        Success = Done,
        Ok = Done,
        AlreadyExists = FileAlreadyExist,
        FileOverwritePermitted = 0x80,
        NotExists = FileNotExist,
        FileNotFound = FileNotExist,
        Cancel = UserCancel
    }
}
