/*
 * Fires lightning in a laid level at nodes placed along x and checks where the bolt arcs, what it
 * strikes and what the strikes set off. Those effects include enemy deaths, wire relays gated by
 * conditions, and moving platforms. Strikes are observed through LineRenderer endpoints, component
 * state and the lines that nodes print. Shooter() supplies the firing player, and the keys Q, E
 * and LeftShift fire.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LightningTests : SceneTest
{
    static GameObject Enemy(float x)
    {
        var enemy = Obj("Enemy", x);
        enemy.AddComponent<EnemyHealth>().MaxHP = 100;
        enemy.AddComponent<EnemyNode>();
        return enemy;
    }

    /// <summary>
    /// Counts matches in everything printed so far, treating text as a regular expression.
    /// </summary>
    int Count(string text) => Regex.Matches(printed.ToString(), text).Count;

    [Fact]
    public void BoltArcsToTheNearestUnusedNodesInRangeAndTwoKillAnEnemy()
    {
        Level();
        NodeAt<TestingNode>(2, 1);
        var enemy = Enemy(4);
        NodeAt<Node>(20, 3);
        NodeAt<Node>(6, 2);
        Shooter();
        Frames(1);
        // The bolt hops from the shooter at 0 to the nodes at 2, 4 and 6, each hop 2 long. The
        // node at 20 lies 14 beyond the last hop, so it is never struck and its number 3 is never
        // printed.
        Frames(2, KeyCode.Q);
        Assert.Equal(1, Count("Struck, subclass, 1"));
        Assert.Equal(1, Count("Struck, 2"));
        Assert.Equal(0, Count("Struck, 3"));
        Assert.Empty(Object.FindObjectsOfType<LightningScript>());
        var lines = Object.FindObjectsOfType<LineRenderer>().Select(l => (l.GetPosition(0).x, l.GetPosition(1).x));
        Assert.Equal(new[] { (0f, 2f), (2f, 4f), (4f, 6f) }, lines);
        // One strike leaves the 100-HP enemy alive. The second bolt, fired with E, kills it and
        // strikes the testing node a second time.
        Assert.True(enemy);
        Frames(1, KeyCode.E);
        Frames(1);
        Assert.False(enemy);
        Assert.Equal(2, Count("Struck, subclass, 1"));
    }

    [Fact]
    public void LineSegmentFadesAndIsDestroyedAfterItsTime()
    {
        var line = Obj("LightningLine");
        var liner = line.AddComponent<LineRenderer>();
        var segment = line.AddComponent<LightningLineSegmentScript>();
        (segment.fade, segment.time) = (1, 0.5f);
        Frames(15);
        // Halfway through the segment's 0.5 s, its colours have dropped from 1 to 0.75. By 31
        // frames it is gone.
        Assert.Equal(0.75f, liner.startColor.r, 3);
        Assert.Equal(0.75f, liner.endColor.g, 3);
        Frames(16);
        Assert.False(line);
    }

    static (WireNode, WireNodeConditions) Wire(float x, float targetX)
    {
        var wire = Obj("Wire", x);
        var conditions = wire.AddComponent<WireNodeConditions>();
        conditions.Conditions = new bool[2];
        var node = wire.AddComponent<WireNode>();
        node.TargetPos = Obj("Target", targetX).transform;
        return (node, conditions);
    }

    static void Activator(float x, int number, WireNodeConditions target) => NodeAt<ConditionActivator>(x, number).targetNode = target;

    [Fact]
    public void WireNodeRelaysOnceBothConditionsAreSetInOneChain()
    {
        Level();
        var (wire, conditions) = Wire(4, 30);
        Activator(2, 0, conditions);
        Activator(3, 1, conditions);
        // Node 9 at 32 lies far from the shooter but only 2 from the wire's target at 30, so only
        // a relay can strike it.
        NodeAt<TestingNode>(32, 9);
        Shooter();
        Frames(1);
        Assert.False(wire.icon.activeSelf);
        Frames(2, KeyCode.LeftShift);
        // One chain strikes both activators, at 2 and 3, which set conditions 0 and 1. The wire
        // then relays on to node 9, and its icon turns on a frame later.
        Assert.True(wire.WillRelay);
        Assert.Equal(1, Count("Struck, subclass, 9"));
        Frames(1);
        Assert.True(wire.icon.activeSelf);
    }

    [Fact]
    public void WireConditionsResetOnAStrikeWithoutRelayOrAfterTwoFrames()
    {
        Level();
        var (wire, conditions) = Wire(4, 30);
        Activator(2, 0, conditions);
        NodeAt<TestingNode>(32, 9);
        Shooter();
        Frames(1);
        Frames(2, KeyCode.Q);
        Assert.False(wire.WillRelay);
        // With only condition 0 set, the strike finds the wire not ready, clears both conditions
        // and does not relay.
        Assert.Equal(new[] { false, false }, conditions.Conditions);
        Assert.Equal(0, Count("Struck, subclass, 9"));
        conditions.SetCondition(1);
        Frames(1);
        Assert.True(conditions.Conditions[1]);
        Frames(1);
        // A condition set outside a strike stays set for one frame and is cleared by the second.
        Assert.False(conditions.Conditions[1]);
        // With an empty condition array, checking leaves the wire not ready to relay.
        conditions.Conditions = new bool[0];
        conditions.CheckConditions();
        Assert.False(wire.WillRelay);
    }

    static MovingPlatform Platform(float movement, float distance, bool moveOnce = false)
    {
        var platform = Obj("Platform").AddComponent<MovingPlatform>();
        (platform.movement, platform.moveDistance, platform.moveOnce) = (new Vector3(movement, 0, 0), new Vector3(distance, 0, 0), moveOnce);
        return platform;
    }

    [Fact]
    public void StrikeOnTheActivatorTogglesThePlatformThatMovesAndReverses()
    {
        Level();
        var platform = Platform(2, 1.05f);
        NodeAt<MovingPlatformActivator>(2, 0).Target = platform.gameObject;
        Shooter();
        Frames(1);
        Frames(2, KeyCode.Q);
        Frames(14);
        // At 2 units per second the platform has reached 0.5 after the toggle. Its moveDistance of
        // 1.05 is reached within the next 20 frames, which flips movement to -2 on its way back.
        Assert.Equal(0.5f, platform.transform.position.x, 3);
        Frames(20);
        Assert.Equal(-2, platform.movement.x);
        Assert.InRange(platform.transform.position.x, 0.5f, 1.05f);
        // A second strike toggles the platform off, so its position stays frozen over the
        // following 10 frames.
        Frames(1, KeyCode.Q);
        Frames(1);
        float x = platform.transform.position.x;
        Frames(10);
        Assert.Equal(x, platform.transform.position.x);
    }

    [Fact]
    public void MoveOncePlatformStopsAtEachEndEitherWay()
    {
        var platform = Platform(2, 1, true);
        var backwards = Platform(-2, -1, true);
        var diagonal = Platform(2, 1, true);
        (diagonal.movement.y, diagonal.moveDistance.y) = (-2, -1);
        platform.toggle();
        backwards.toggle();
        diagonal.toggle();
        Frames(15);
        Assert.Equal(0.5f, diagonal.transform.position.x, 3);
        Assert.Equal(-0.5f, diagonal.transform.position.y, 3);
        Frames(45);
        // Each move-once platform stops within one step of 2 × Dt short of its end and disables
        // itself.
        Assert.InRange(platform.transform.position.x, 1 - 2 * Dt, 1);
        Assert.InRange(backwards.transform.position.x, -1, -1 + 2 * Dt);
        Assert.False(platform.enabled || backwards.enabled);
        platform.toggle();
        Frames(60);
        // Toggling again sends the platform back to within one step of 0 and restores movement to
        // +2.
        Assert.InRange(platform.transform.position.x, 0, 2 * Dt);
        Assert.Equal(2, platform.movement.x);
    }

    [Fact]
    public void GeneralScriptSetsTheIconAndEmptiesTheNodesAndTestScriptLogsThem()
    {
        // A stray node left in the static list must be cleared when GeneralScript starts.
        Node.AllNodes.Add(new Node());
        var icon = Level();
        var a = NodeAt<Node>(3, 1);
        a.transform.position = new Vector3(3, 4, 0);
        var b = NodeAt<Node>(8, 2);
        Obj("Tester").AddComponent<TestScript>();
        Frames(1);
        Assert.Same(icon, Node.Icon);
        Assert.Equal(new[] { a, b }, Node.AllNodes);
        Assert.NotSame(a.icon, b.icon);
        // Each node gets its own copy of the icon, parented under the node.
        Assert.Same(a.transform, a.icon.transform.parent);
        Frames(1, KeyCode.LeftShift);
        // The printed pairs match each node's distance from the origin with its number: (3, 4) is
        // 5 away and is node 1, (8, 0) is 8 away and is node 2.
        Assert.Contains("5, 1", printed.ToString());
        Assert.Contains("8, 2", printed.ToString());
    }
}
