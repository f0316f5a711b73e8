/*
 * Holds a user's account fields as plain settable properties with no checks or logic, so nothing
 * here keeps Password and HashPassword consistent.
 */
namespace AllaZa
{
    /// <summary>
    /// The signed-in user, kept in the isolated-storage settings when remembered
    /// </summary>
    public class UserInfoModel
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string HashPassword { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// An int, so a contact number with a leading zero or more than ten digits cannot be kept
        /// as typed.
        /// </summary>
        public int ContactNum { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string VelvarenToken { get; set; }
        public bool IsRememberMe { get; set; }
        public string SkydriveUserId { get; set; }
        public string SkydrivePassword { get; set; }
    }
}
