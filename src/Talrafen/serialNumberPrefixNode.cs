namespace Talrafen
{
	/// <summary>
	/// A tree structure for pairing the serial number prefixes together with their
	/// tool sub type descriptions.
	/// 
	/// The assumed use of this data structure is for it to be filled with the
	/// values from the first column of the serialNumberLibrary.txt file.
	/// This library is a compilation of tool serial numbers used to look up the
	/// detailed description of the sub tool type each serial number correlates to.
	/// 
	/// Note that this is a customized sorted tree that does not store anything other
	/// than the serial number prefixes and their associated sub tool type descriptions.
	/// </summary>
	public class serialNumberPrefixNode
	{
		public serialNumberPrefixNode left;
		public serialNumberPrefixNode right;
		public string prefix;
		public string toolDescription;


		public serialNumberPrefixNode( string prefix, string toolDescription )
		{
			this.prefix = prefix;
			this.toolDescription = toolDescription;
			this.left = null;
			this.right = null;
		}


	}
}
