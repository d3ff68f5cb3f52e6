namespace Cyvavio.Model.Content
{
	/// <summary>
	/// The state of a content item: NotLoaded before it is asked for, Loading while its files
	/// download, then Loaded or Failed.
	/// </summary>
	public enum ContentStatus
	{
		NotLoaded,
		Loading,
		Loaded,
		Failed
	}
}
