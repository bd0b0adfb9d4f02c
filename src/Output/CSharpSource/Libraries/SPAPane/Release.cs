using System;

/// <summary>
/// Class Release
/// </summary>
public class Release
{
/// <summary>
/// The date
/// </summary>
    private DateTime date;
    /// <summary>
    /// The version
    /// </summary>
    private string version = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="Release"/> class.
    /// </summary>
    /// <param name="date">The date.</param>
    /// <param name="version">The version.</param>
	public Release(DateTime date, string version)
	{
		// ReleaseManager.lastVersionAllowed compares license dates against this date and returns
		// this version.
		this.date = date;
		this.version = version;
	}

    /// <summary>
    /// Gets the date.
    /// </summary>
    /// <returns>DateTime.</returns>
	public DateTime getDate()
	{
		return date;
	}
    /// <summary>
    /// Sets the date.
    /// </summary>
    /// <param name="date">The date.</param>
    /// <returns>System.Void.</returns>
	public void  setDate(DateTime date)
	{
		this.date = date;
	}
    /// <summary>
    /// Gets the version.
    /// </summary>
    /// <returns>System.String.</returns>
	public string getVersion()
	{
		// May be null, because the constructor and setter store whatever they are given.
		return version;
	}
	/// <summary>
	/// Sets the version.
	/// </summary>
	/// <param name="version">The version.</param>
	/// <returns>System.Void.</returns>
	public void  setVersion(string version)
	{
		this.version = version;
	}
}
