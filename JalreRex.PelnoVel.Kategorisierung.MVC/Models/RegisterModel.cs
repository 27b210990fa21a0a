/*
 * Declares the registration form fields: required user name, e-mail and password, plus a
 * confirmation field, with German display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models
{
    public class RegisterModel
    {
        [Required]
        [Display(Name = "Benutzername")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.EmailAddress)]
        [Display(Name = "E-Mail-Adresse")]
        public string Email { get; set; }

        /// <summary>
        /// The message formats to the display name and MinimumLength 6. Passwords longer than 100
        /// characters fail the same check.
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "\"{0}\" muss mindestens {2} Zeichen lang sein.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "Kennwort")]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Kennwort bestätigen")]
        public string ConfirmPassword { get; set; }
    }
}
