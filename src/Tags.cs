using UnityEngine;

/// <summary>
/// Tags contains the strings used as tags in the project
/// </summary>
public class Tags
{
	/// <summary>
	/// Each value must match a tag defined in the Unity project.
	/// </summary>
	public const string arrow = "Arrow";
	public const string target = "Target";
}
