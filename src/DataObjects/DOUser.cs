namespace Mellelix.DataObjects
{
    /// <summary>A user who logs on to the application (table "User").</summary>
    public class DOUser : DOBase
    {
        public int UserID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
