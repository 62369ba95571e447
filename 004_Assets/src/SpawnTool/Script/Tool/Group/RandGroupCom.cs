/*
 * Edits a random spawn group in the Unity scene and converts it to and from RandGroupData. ToData
 * flattens the inspector fields into strings. Each unit becomes "Name:Value;" text, the trigger
 * becomes one comma-joined string led by its numeric id, and each member point is serialized and
 * sorted by exact runtime type into per-kind arrays. ToView reverses this, parsing the unit
 * strings back into UnitInfo entries and relinking MapPointComs to scene objects by id and type
 * before refreshing the view. The two directions share the Data field, which ToView reads and
 * ToData overwrites with what it builds.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using UnityEngine;

namespace SpawnTool
{
	public class RandGroupCom: MapPointGroupCom
	{
		[Header("随机数量")]
		public int RandNum;

		[Header("随机类型")]
		public RandTypeID RandType = RandTypeID.Unique;

		[Header("布怪点列表")]
		public UnitInfo[] Units = new UnitInfo[0];

		/// <summary>
		/// Holds the data last given to SetData or built by ToData, and is the only source ToView
		/// reads from.
		/// </summary>
		RandGroupData Data = new RandGroupData();

		public override void SetData(MapObjectData data)
		{
			Data = data as RandGroupData;
		}

		public override MapObjectData ToData()
		{
			StringBuilder sb = new StringBuilder();
			// Rands keeps the type first and the count second, the order ToView reads back through
			// Data.RandType and Data.RandNum.
			RandGroupData data = new RandGroupData() { Id = Id, PrevId = PrevId, Rands = new int[] { (int)RandType, RandNum } };
			data.Units = new string[Units.Length];
			for (int i = 0; i < Units.Length; i++)
			{
				UnitInfo unit = Units[i];
				// A unit with Id 0 leaves its slot null, so indexes stay aligned with Units;
				// ToView turns a null slot back into an empty UnitInfo.
				if (unit.Id > 0)
				{
					sb = new StringBuilder().AppendFormat("Id:{0};", unit.Id);
					if (null != unit.Attrs)
					{
						for (int j = 0; j < unit.Attrs.Length; j++)
						{
							Attr attr = unit.Attrs[j];
							// Attributes whose name is 0 are dropped. A unit with Id 5 and one
							// Angle attribute gives "Id:5;Angle:…;". The angle is normalized in
							// place, so the inspector value changes too, and int.Parse throws on
							// non-integer text.
							if (null != attr && attr.Name > 0)
							{
								if(attr.Name == Attr.AttrName.Angle)
								{
									attr.Value = SpawnPointController.NormalizeAngle(int.Parse(attr.Value)).ToString();
								}
								sb.AppendFormat("{0}:{1};", attr.Name, attr.Value);
							}
						}
					}
					data.Units[i] = sb.ToString();
				}
			}

			sb = new StringBuilder();
			// The trigger id comes first, then every non-empty Param entry. For example, id 2 with
			// Param "a,,b" gives "2,a,b".
			sb.AppendFormat("{0}", (int)Trigger.Id);
			foreach (var item in Trigger.Param.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				sb.AppendFormat(",{0}", item);
			}

			data.Triggers = new string[] { sb.ToString() };

			var points = MapPointComs.ToArray();
			data.AllPointDatas = new MapPointData[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				data.AllPointDatas[i] = points[i].ToData() as MapPointData;
			}

			List<NpcPointData> listNpcPoint = new List<NpcPointData>();
			List<EntryPointData> listEntryPoint = new List<EntryPointData>();
			List<RevivePointData> listRevivePoint = new List<RevivePointData>();
			List<TelePointData> listTelePoint = new List<TelePointData>();
			List<PlotPointData> listPlotPoint = new List<PlotPointData>();
			List<MapPointData> listMapPoint = new List<MapPointData>();
			// GetType is compared exactly, so a subclass of one of these point types lands in the
			// generic MapPointDatas list.
			foreach (var item in data.AllPointDatas)
			{
				if (item.GetType() == typeof(NpcPointData))
				{
					listNpcPoint.Add(item as NpcPointData);
				}
				else if (item.GetType() == typeof(EntryPointData))
				{
					listEntryPoint.Add(item as EntryPointData);
				}
				else if (item.GetType() == typeof(RevivePointData))
				{
					listRevivePoint.Add(item as RevivePointData);
				}
				else if (item.GetType() == typeof(TelePointData))
				{
					listTelePoint.Add(item as TelePointData);
				}
				else if (item.GetType() == typeof(PlotPointData))
				{
					listPlotPoint.Add(item as PlotPointData);
				}
				else
				{
					listMapPoint.Add(item);
				}
			}
			data.NpcPointDatas = listNpcPoint.ToArray();
			data.EntryPointDatas = listEntryPoint.ToArray();
			data.RevivePointDatas = listRevivePoint.ToArray();
			data.TelePointDatas = listTelePoint.ToArray();
			data.PlotPointDatas = listPlotPoint.ToArray();
			data.MapPointDatas = listMapPoint.ToArray();

			Data = data;
			return data;
		}

		public override void ToView()
		{
			Id = Data.Id;
			PrevId = Data.PrevId;
			Trigger.Id = Data.GetTriggerTypeId(0);
			StringBuilder sb = new StringBuilder();
			string[] tgps = Data.GetTriggerParams(0);
			// Each parameter is written with a trailing comma and the last one is removed. The
			// length check keeps Remove from running on an empty builder.
			if (tgps.Length > 0)
			{
				foreach (var item in tgps) {
					sb.AppendFormat("{0},", item);
				}
				sb.Remove(sb.Length - 1, 1);
			}
			Trigger.Param = sb.ToString();
			RandType = (RandTypeID)Data.RandType;
			RandNum = Data.RandNum;
			Units = new UnitInfo[Data.Units.Length];
			for (int i = 0; i < Units.Length; i++)
			{
				Units[i] = new UnitInfo();
				// Entry 0 of a unit string is read as its Id, and attributes start at index 1. A
				// count of 3 gives two Attrs.
				int count = Data.Units[i] != null ? Data.GetUnitAttrCount(i) : 0;
				if (count > 0)
				{
					UnitInfo unit = new UnitInfo();
					unit.Id = uint.Parse(Data.GetUnitAttrValue(i, "Id"));
					if (count > 1)
					{
						unit.Attrs = new Attr[count - 1];
						for (int j = 1; j < count; j++)
						{
							Attr attr = new Attr();
							string attrName = Data.GetUnitAttrName(i, j);
							// Angle is matched case-insensitively and normalized again on load.
							// Names that Enum.TryParse cannot read become AttrName.None, though
							// their value is kept.
							if(string.Equals(attrName, Attr.AttrName.Angle.ToString(), StringComparison.CurrentCultureIgnoreCase))
							{
								attr.Value = SpawnPointController.NormalizeAngle(int.Parse(Data.GetUnitAttrValue(i, j))).ToString();
							}
							else
							{
								attr.Value = Data.GetUnitAttrValue(i, j);
							}
							Attr.AttrName parsedName;
							attr.Name = Enum.TryParse(attrName, true, out parsedName) ? parsedName : Attr.AttrName.None;
							unit.Attrs[j - 1] = attr;
						}
					}
					Units[i] = unit;
				}
			}

			// Scans every MapPointCom in the scene. Each data entry links the first one with a
			// matching Id and the exact component type, and entries with no match are skipped.
			var points = MonoBehaviour.FindObjectsOfType<MapPointCom>().ToList();
			MapPointComs.Clear();
			List<MapPointData> pointDatas = new List<MapPointData>();
			if (Data.NpcPointDatas != null)
			{
				foreach (var data in Data.NpcPointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(NpcPointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.NpcPointDatas);
			}

			if (Data.EntryPointDatas != null)
			{
				foreach (var data in Data.EntryPointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(EntryPointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.EntryPointDatas);
			}

			if (Data.RevivePointDatas != null)
			{
				foreach (var data in Data.RevivePointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(RevivePointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.RevivePointDatas);
			}

			if (Data.TelePointDatas != null)
			{
				foreach (var data in Data.TelePointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(TelePointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.TelePointDatas);
			}

			if (Data.PlotPointDatas != null)
			{
				foreach (var data in Data.PlotPointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(PlotPointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.PlotPointDatas);
			}

			if (Data.MapPointDatas != null)
			{
				foreach (var data in Data.MapPointDatas)
				{
					var p = points.Find(x => x.Id == data.Id && x.GetType() == typeof(MapPointCom));
					if (null != p) MapPointComs.Add(p);
				}
				pointDatas.AddRange(Data.MapPointDatas);
			}

			UpdateSceneView();
		}

		public override string GetGameObjectName()
		{
			// The name is the prefix plus the id, so Id 12 gives "RandGp12".
			return "RandGp" + Id;
		}
	}
}
