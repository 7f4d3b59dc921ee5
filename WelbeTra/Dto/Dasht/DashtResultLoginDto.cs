/*
 * Holds the access token and refresh token returned by a login.
 */
namespace WelbeTra.Dto.Dasht
{
    public class DashtResultLoginDto
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }

    }
}
