namespace AssemblyCSharp
{
		/// <summary>
		/// Answer to UserService.CreateUser; the caller polls getAttErrorCode until it leaves STATUS_WATEING.
		/// </summary>
		public class UserResponseCreate : StorageResponse
		{
		}
}
