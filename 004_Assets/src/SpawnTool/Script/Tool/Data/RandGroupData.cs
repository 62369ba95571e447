/*
 * Holds one XML-serialized group of map points, its random-selection numbers and a list of unit
 * strings. Each unit string is a ';'-separated list of "name:value" entries. The unit getters
 * re-split the string on every call and return 0 or an empty string when an index or entry doesn't
 * fit.
 */
using System.Xml.Serialization;

namespace SpawnTool
{
	public class RandGroupData: MapPointGroupData
	{
		public RandGroupData()
		{
		}

		/// <summary>
		/// RandType reads element 0 and RandNum element 1, so this array must keep at least two
		/// entries.
		/// </summary>
		[XmlAttribute]
		public int[] Rands = new int[2];

		/// <summary>
		/// Each entry looks like "id:1001;lv:3"; the getters only count non-empty pieces between
		/// ';'.
		/// </summary>
		[XmlAttribute]
		public string[] Units = new string[0];

		[XmlElement("NpcPts")]
		//npc点，含有生怪信息
		public NpcPointData[] NpcPointDatas = new NpcPointData[0];
		[XmlElement("EntryPts")]
		public EntryPointData[] EntryPointDatas = new EntryPointData[0];
		[XmlElement("RevivePts")]
		public RevivePointData[] RevivePointDatas = new RevivePointData[0];
		[XmlElement("TelePts")]
		public TelePointData[] TelePointDatas = new TelePointData[0];
		[XmlElement("PlotPts")]
		public PlotPointData[] PlotPointDatas = new PlotPointData[0];
		[XmlElement("MapPts")]
		public MapPointData[] MapPointDatas = new MapPointData[0];

		public int RandType
		{
			get
			{
				return Rands[0];
			}
		}

		public int RandNum
		{
			get
			{
				return Rands[1];
			}
		}

		public uint GetUnitId(int index)
		{
			// The parsed number comes from the last ':' piece of the first entry, so
			// "id:1001;lv:3" and "1001" both give 1001. A bad index, an empty string or text that
			// doesn't parse gives 0, because TryParse also writes 0 on failure.
			uint id = 0;
			if(index >=0 && index < Units.Length)
			{
				string[] datas = Units[index].Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
				if(datas.Length > 0)
				{
					string[] pair = datas[0].Split(':');
					uint.TryParse(pair[pair.Length - 1], out id);
				}
			}
			return id;
		}

		/// <summary>
		/// 获取单位指定配置项的值
		/// </summary>
		public string GetUnitAttrValue(int index, string attrName)
		{
			// Entries are scanned in order and the first case-insensitive name match wins. Entries
			// that don't split into exactly two non-empty parts, such as "lv:" or "a:b:c", are
			// skipped, and no match returns "".
			var val = string.Empty;
			if(index >=0 && index < Units.Length)
			{
				string[] attrDatas = Units[index].Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
				if(attrDatas.Length > 0)
				{
					foreach (var item in attrDatas)
					{
						var pair = item.Split(new char[]{':'}, System.StringSplitOptions.RemoveEmptyEntries);
						if(pair.Length == 2 && string.Equals(pair[0], attrName, System.StringComparison.CurrentCultureIgnoreCase))
						{
							val = pair[1];
							break;
						}
					}
				}
			}
			return val;
		}

		/// <summary>
		/// 获取单位指定配置项名字
		/// </summary>
		public string GetUnitAttrName(int index, int attrIndex)
		{
			// attrIndex counts only non-empty entries, so in "a:1;;b:2" index 1 is "b". An entry
			// that isn't exactly name:value gives "".
			var val = string.Empty;
			if(index >=0 && index < Units.Length)
			{
				string[] attrDatas = Units[index].Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
				if(attrDatas.Length > 0 && attrIndex >= 0 && attrIndex < attrDatas.Length)
				{
					string item = attrDatas[attrIndex];
					var pair = item.Split(new char[]{':'}, System.StringSplitOptions.RemoveEmptyEntries);
					if(pair.Length == 2)
					{
						val = pair[0];
					}
				}
			}
			return val;
		}

		/// <summary>
		/// 获取单位指定配置项的值
		/// </summary>
		public string GetUnitAttrValue(int index, int attrIndex)
		{
			// Uses the same entry indexing as GetUnitAttrName; for "a:1;;b:2", attrIndex 1 returns
			// "2".
			var val = string.Empty;
			if(index >=0 && index < Units.Length)
			{
				string[] attrDatas = Units[index].Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
				if(attrDatas.Length > 0 && attrIndex >= 0 && attrIndex < attrDatas.Length)
				{
					string item = attrDatas[attrIndex];
					var pair = item.Split(new char[]{':'}, System.StringSplitOptions.RemoveEmptyEntries);
					if(pair.Length == 2)
					{
						val = pair[1];
					}
				}
			}
			return val;
		}

		public int GetUnitAttrCount(int index)
		{
			if(index >=0 && index < Units.Length)
			{
				// Malformed entries are counted too, so this can exceed the number of indexes that
				// return a non-empty name.
				string[] attrDatas = Units[index].Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
				return attrDatas.Length;
			}
			return 0;
		}

		public int GetUnitNum()
		{
			return Units.Length;
		}
	}
}
