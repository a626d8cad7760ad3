/*
 * Holds one tip: its id, its text and a texture id.
 */
namespace AssemblyCSharp
{
	public class Tip
	{
		public int id;
		public string text;
		public int textureId;
		public Tip (int id, string text, int textureId)
		{
			this.id=id;
			this.text=text;
			this.textureId=textureId;
		}
	}
}
