using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class BattleTutorialTests : GameTest
{
	readonly ITestOutputHelper o;
	public BattleTutorialTests(ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Escort()
	{
		Battle(6);
		NPCCtl[] trucks = TagMgr.NPCMgr.npc1.Where(n => n.tableIndex == 3).ToArray();
		for (int s = 0; s < 12; s++) {
			Type("wait 10");
			o.WriteLine(s + ": " + string.Join(" | ", trucks.Select(t => t == null ? "dead" : t.transform.position.z.ToString("0") + " " + t.hp + " " + (t.npcTarget == null ? "-" : t.npcTarget.name) + " " + typeof(NPCCtl).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(t)))
				+ " prot " + TagMgr.NPCMgr.Protect_SucCondition1Cur + " landing " + TagMgr.GameUIMgr.landing.activeSelf + " plane " + TagMgr.AirplaneCtl.transform.position);
		}
	}
}
