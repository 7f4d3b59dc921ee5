/*
 * Carries the current credentials and the new password for a password change.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Users
{
    public class ChangePasswordDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public string NewPassword { get; set; }
    }
}
