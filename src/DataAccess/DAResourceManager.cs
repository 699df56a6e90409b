namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for the resource manager; its queries are built on the sessions it opens.
    /// </summary>
    public class DAResourceManager : DABase
    {
        public DAResourceManager(string connectionString)
            : base(connectionString)
        {
        }
    }
}
