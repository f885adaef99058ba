using TalviBex;

namespace ExampleAddon
{
	/// <summary>
	/// A deported storage: the host asks the add-on for the values of the fields it stores. This
	/// one gives its values as text only, and accepts every object that the host checks.
	/// </summary>
	public class NoteStorage : IDeportedStorage
	{
		public const string StorageName = "Example notes";

		public bool GetNative()
		{
			return false;
		}

		public bool GetText()
		{
			return true;
		}

		public bool Validate()
		{
			return true;
		}
	}
}
