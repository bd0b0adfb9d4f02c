using System;
using System.Collections;

/// <summary>
/// Class ReleaseManager
/// </summary>

public class ReleaseManager {
    /// <summary>
    /// The last free release
    /// </summary>
    public const string LAST_FREE_RELEASE = "0.0.0.0";
    /// <summary>
    /// The current release
    /// </summary>
    public const string CURRENT_RELEASE = "0.8.9.0";
    /// <summary>
    /// The releases
    /// </summary>
    private static ArrayList releases;

    static ReleaseManager() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReleaseManager"/> class.
    /// </summary>
    public ReleaseManager() {
        // The list is static but filled here, so lastVersionAllowed needs a ReleaseManager to have
        // been constructed first. Each new instance rebuilds the list.
        releases = new ArrayList();
	    try
	    {
		    // Order matters. lastVersionAllowed returns the first entry it meets, so the newest
		    // release must come first. A parse failure is swallowed and leaves only the entries
		    // added before it.
		    releases.Add(new Release(DateTime.Parse("11/10/06"), CURRENT_RELEASE));
		    releases.Add(new Release(DateTime.Parse("10/15/06"), "0.8.1.0"));
	    }
	    catch
	    {
	    }
    }
    /// <summary>
    /// Lasts the version allowed.
    /// </summary>
    /// <param name="licDate">The lic date.</param>
    /// <returns>System.String.</returns>
    public static string lastVersionAllowed(DateTime licDate) {
        // Walks the list in order and returns the version of the first release dated strictly
        // before licDate. An equal date does not count. If none qualifies, LAST_FREE_RELEASE is
        // returned.
        int length = releases.Count;
		for (int i = 0; i < length; i++) {
			Release r = (Release)releases[i];
		    DateTime rcDate = r.getDate();
		    if (licDate > rcDate) {
		        return r.getVersion();
		    }
		}
	    return LAST_FREE_RELEASE;
    }

    /// <summary>
    /// Compares the specified a.
    /// </summary>
    /// <param name="a">A.</param>
    /// <param name="b">The b.</param>
    /// <returns>System.Int32.</returns>
    private static int compare(string a, string b) {
        int aI = int.Parse(a);
        int bI = int.Parse(b);
	    if (aI < bI) {
            return - 1;
	    } else if (aI == bI) {
            return 0;
	    }
	    return 1;
    }
}
