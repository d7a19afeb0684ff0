// Table writer: turns each data sheet tables/<name>.tsv (a header row of the loader's field names in
// loader order, then one row per table row; an empty language cell stands for the row's English text)
// into Resources/11_table/<name>.bytes in the layout TableMgr's loaders read, encrypted with
// TableMgr.Encrypt(..., TableMgr.KeyData()).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

static class Program
{
	// Column types in loader order: i = int32, s = int16, S = string (int16 byte length, then UTF-8).
	// Cool times the loaders divide by 1000 are written in ms as the loader reads them.
	static readonly (string Name, Type Row, string Types)[] Tables =
	{
		("aFighter_Info", typeof(TableMgr.Fighter), "isSsiiiissSiiissiiSiiissiiSiiiissSsiiisiiiiiisisssssssssssssssss"),
		("aFighterReinforce_Info", typeof(TableMgr.FighterReinforce), "issiiissssS" + new string('i', 38)),
		("bNPC_Info", typeof(TableMgr.NPC), "iSsssiisiiiiiiiiiiiiiisssiii"),
		("bNPC_Weapon_Info", typeof(TableMgr.NPC_Weapon), "isssss"),
		("Episode_Info", typeof(TableMgr.Episode), "isssiii" + new string('S', 15)),
		("epMission_Info", typeof(TableMgr.Mission), "issSsiiiiiisiisSSiiSSiiSSiisisSSiiSSiiSSiiiiiSSSSs"),
		("epMission_Text", typeof(TableMgr.Mission_Text), "i" + new string('S', 135)),
		("Item_Consumable_Info", typeof(TableMgr.Item_Consumable), "isssiiiiiiSi" + new string('S', 30)),
		("ItemDrop_Info", typeof(TableMgr.ItemDrop), "isi"),
		("ItemDropBox_Info", typeof(TableMgr.ItemDropBox), "iS"),
		("ItemDropRate_Info", typeof(TableMgr.ItemDropRate), "iis"),
		("Map_Spot_Info", typeof(TableMgr.Map_Spot), "i"),
		("zWolrdCode", typeof(TableMgr.WolrdCode), "SS"),
		("zText_UI", typeof(TableMgr.Text_UI), "i" + new string('S', 15)),
		("zText_Message", typeof(TableMgr.Text_Message), "is" + new string('S', 15)),
		("Shop_Exchange_Info", typeof(TableMgr.Shop_Exchange), "isiSiS"),
		("Shop_Fighter_Info", typeof(TableMgr.Shop_Fighter), "isiiiiS"),
		("Shop_BattleZone", typeof(TableMgr.Shop_BattleZone), "isii"),
	};

	static int Main()
	{
		// The repository root is the folder holding tables/TableWriter.csproj, above the build output.
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "tables", "TableWriter.csproj")))
			root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
		string outDir = Path.Combine(root, "Resources", "11_table");
		Directory.CreateDirectory(outDir);

		foreach (var (name, rowType, types) in Tables)
		{
			string[] lines = File.ReadAllLines(Path.Combine(root, "tables", name + ".tsv"), Encoding.UTF8);
			string[] header = lines[0].Split('\t');
			Check(header.Length == types.Length, name, "header has " + header.Length + " columns, loader reads " + types.Length);
			for (int c = 0; c < header.Length; c++)
			{
				FieldInfo f = rowType.GetField(header[c]);
				Check(f != null, name, "no field " + header[c] + " in " + rowType.Name);
				Type want = types[c] == 'i' ? typeof(int) : types[c] == 's' ? typeof(short) : typeof(string);
				Check(f.FieldType == want || (f.FieldType == typeof(float) && types[c] != 'S'), name, "column " + header[c] + " type");
			}

			// A language column (Korean, or MissTitle_Korean) left empty is written as the row's English text.
			int[] english = new int[header.Length];
			for (int c = 0; c < header.Length; c++)
			{
				int u = header[c].LastIndexOf('_');
				english[c] = types[c] == 'S' ? Array.IndexOf(header, header[c].Substring(0, u + 1) + "English") : -1;
			}

			var ms = new MemoryStream();
			var w = new BinaryWriter(ms); // little-endian, as the loaders read
			w.Write((short)0); // the row count, set below
			int count = 0;
			for (int r = 1; r < lines.Length; r++)
			{
				if (lines[r].Length == 0)
					continue;
				string[] cells = lines[r].Split('\t');
				Check(cells.Length == types.Length, name, "row " + r + " has " + cells.Length + " cells");
				for (int c = 0; c < cells.Length; c++)
					if (cells[c].Length == 0 && english[c] >= 0)
						cells[c] = cells[english[c]];
				w.Write((short)count); // the per-row short the loaders skip
				for (int c = 0; c < cells.Length; c++)
				{
					if (types[c] == 'i')
						w.Write(int.Parse(cells[c], CultureInfo.InvariantCulture));
					else if (types[c] == 's')
						w.Write(short.Parse(cells[c], CultureInfo.InvariantCulture));
					else
					{
						byte[] b = Encoding.UTF8.GetBytes(cells[c]);
						w.Write((short)b.Length);
						w.Write(b);
					}
				}
				count++;
			}
			w.Flush();
			byte[] plain = ms.ToArray();
			plain[0] = (byte)count;
			plain[1] = (byte)(count >> 8);
			File.WriteAllBytes(Path.Combine(outDir, name + ".bytes"), TableMgr.Encrypt(plain, TableMgr.KeyData()));
			Console.WriteLine(name + ": " + count + " rows");
		}
		return 0;
	}

	static void Check(bool ok, string table, string what)
	{
		if (!ok)
			throw new InvalidDataException(table + ".tsv: " + what);
	}
}
