/*
 * Plain data for a hero: id, Tag, Name, Keyname, Skin and Skill ints, and Desc, with no logic.
 */
namespace Cafe.Model
{
	public class Hero
	{
		public HeroID Id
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

		public string Keyname
		{
			get;
			set;
		}

		public int Skin
		{
			get;
			set;
		}

		public int Skill
		{
			get;
			set;
		}

		public string Desc
		{
			get;
			set;
		}
	}
}
