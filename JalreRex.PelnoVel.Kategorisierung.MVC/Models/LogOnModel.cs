/*
 * Declares the login form fields; UserName and Password are required, and RememberMe is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace JalreRex.PelnoVel.Kategorisierung.MVC.Models
{
    public class LogOnModel
    {
        [Required]
        [Display(Name = "Benutzername")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Kennwort")]
        public string Password { get; set; }

        [Display(Name = "Speichern?")]
        public bool RememberMe { get; set; }
    }
}
