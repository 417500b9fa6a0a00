using UnityEngine;
using Xunit;

public class GateTests {

    [Fact]
    public void GatesGiveTheirTruthTablesAndFiveForAnyOtherInput() {
        GameManeger gm = new GameObject("GameManeger").AddComponent<GameManeger>();
        var tables = new (System.Func<int, int, int> gate, int[] outputs)[] {
            (gm.NorGate, new[] { 1, 0, 0, 0 }),
            (gm.OrGate, new[] { 0, 1, 1, 1 }),
            (gm.XorGate, new[] { 0, 1, 1, 0 }),
            (gm.XnorGate, new[] { 1, 0, 0, 1 }),
            (gm.AndGate, new[] { 0, 0, 0, 1 }),
            (gm.NandGate, new[] { 1, 1, 1, 0 }),
        };
        foreach (var (gate, outputs) in tables) {
            Assert.Equal(outputs, new[] { gate(0, 0), gate(0, 1), gate(1, 0), gate(1, 1) });
            Assert.Equal(new[] { 5, 5, 5 }, new[] { gate(2, 0), gate(0, 2), gate(1, 2) });
        }
    }
}
