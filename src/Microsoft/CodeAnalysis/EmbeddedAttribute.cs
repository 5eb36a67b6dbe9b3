namespace Microsoft.CodeAnalysis
{
	/// <summary>
	/// Marks types that the compiler embeds into the output assembly.
	/// </summary>
	internal sealed class EmbeddedAttribute : System.Attribute
	{
		/// <summary>
		/// Initializes a new instance of the Microsoft.CodeAnalysis.EmbeddedAttribute class.
		/// </summary>
		public EmbeddedAttribute()
		{
		}
	}
}
