namespace Shared.Auth
{
    /// <summary>
    /// Modelo de dados para o login
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// Nome de utilizador
        /// </summary>
        public required string Username { get; set; }

        /// <summary>
        /// Palavra-passe
        /// </summary>
        public required string Password { get; set; }
    }
}
