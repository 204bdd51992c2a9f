// Stand-in for the Parse SDK, the game's backend, held in memory: users and their fields, a save
// that keeps a copy of the fields, and a query of the saved users.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseUser
	{
		static List<ParseUser> saved = new List<ParseUser> ();
		Dictionary<string, object> fields = new Dictionary<string, object> ();
		ParseUser original;

		public static ParseUser CurrentUser { get; private set; }
		public static ParseQuery<ParseUser> Query { get { return new ParseQuery<ParseUser> (saved); } }
		public string Username { get; set; }

		public object this [string key] {
			get { return fields [key]; }
			set { fields [key] = value; }
		}

		public bool ContainsKey (string key) { return fields.ContainsKey (key); }

		/// <summary>Saves the new user, who is signed in from then on.</summary>
		public Task SignUpAsync ()
		{
			CurrentUser = this;
			return SaveAsync ();
		}

		public Task SaveAsync ()
		{
			saved.RemoveAll (u => u.original == this);
			saved.Add (new ParseUser { Username = Username, fields = new Dictionary<string, object> (fields), original = this });
			return Task.CompletedTask;
		}

		internal static void Reset ()
		{
			saved.Clear ();
			CurrentUser = null;
		}
	}

	public class ParseQuery<T>
	{
		List<T> found;
		internal ParseQuery (IEnumerable<T> all) { found = all.ToList (); }
		public Task<IEnumerable<T>> FindAsync () { return Task.FromResult<IEnumerable<T>> (found); }
	}
}
