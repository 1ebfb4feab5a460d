/*
 * Carries one e-mail; Required rejects a missing one, since EmailAddress alone lets null pass.
 */
using System.ComponentModel.DataAnnotations;

namespace VelsaRix.ShiftIdentity.Core.DTOs.UserManager;

public class SendEmailResetPasswordLinkDTO
{
    [Required]
    [EmailAddress]
    public string Email { get; set; }
}
