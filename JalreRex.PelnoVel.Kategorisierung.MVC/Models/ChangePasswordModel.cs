/*
 * Declares the fields of the password-change form, with DataAnnotations required checks and length
 * checks, and German display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Aktuelles Kennwort")]
        public string OldPassword { get; set; }

        /// <summary>
        /// In the message, {0} is replaced by the display name and {2} by MinimumLength. This gives
        /// "Neues Kennwort" must be at least 6 characters, with 100 as the upper limit.
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "\"{0}\" muss mindestens {2} Zeichen lang sein.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "Neues Kennwort")]
        public string NewPassword { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Neues Kennwort bestätigen")]
        public string ConfirmPassword { get; set; }
    }
}
