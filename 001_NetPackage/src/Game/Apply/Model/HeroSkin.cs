/*
 * Plain data for a hero skin: id, Tag, Name, a Hero int, Icon, Model, Anime and quality, with no
 * logic.
 */
using Cafe.DB;
namespace Cafe.Model
{
	public class HeroSkin
	{
		public HeroSkinID Id
		{
			get;
			set;
		}

		public string Tag
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public int Hero
		{
			get;
			set;
		}

		public string Icon
		{
			get;
			set;
		}

		public string Model
		{
			get;
			set;
		}

		public string Anime
		{
			get;
			set;
		}

		public int quality
		{
			get;
			set;
		}
	}
}
