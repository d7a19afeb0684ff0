namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to UserService.Authenticate; the caller polls getAttErrorCode until it leaves STATUS_WATEING.
		/// </summary>
		public class UserResponseAuthenticate : StorageResponse
		{
		}
}
