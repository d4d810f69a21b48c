/*
 * Holds one settable string; Text stays null until something assigns it.
 */
namespace TorsaBex.Models
{
    public class Model1
    {
        public string Text { get; set; }
    }
}
