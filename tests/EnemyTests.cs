/*
 * Builds patrolling enemies in a laid level and checks how they turn at walls, how much damage
 * their contact deals and how they die. Each enemy carries a movement script with a child "Cop"
 * transform, a health component and an enemy node. Tests drive time with Frames and deliver
 * collisions directly with SendMessage.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Mirrors the enemy that example/Program.cs lays: patrol speed 2, 100 HP, and the Cop parented
    /// to the enemy.
    /// </summary>
    static GameObject Enemy(float x)
    {
        var enemy = Obj("Enemy", x);
        enemy.AddComponent<CharacterController>();
        enemy.AddComponent<Animator>();
        var patrol = enemy.AddComponent<EnemyMovmentScript>();
        patrol.Cop = Obj("Cop", x).transform;
        patrol.Cop.parent = enemy.transform;
        patrol.maxSpeed = 2;
        enemy.AddComponent<EnemyHealth>().MaxHP = 100;
        enemy.AddComponent<EnemyNode>();
        return enemy;
    }

    [Fact]
    public void EnemyPatrolsOneWayAndTurnsAtAWall()
    {
        Level();
        var enemy = Enemy(0);
        var cop = enemy.GetComponent<EnemyMovmentScript>().Cop;
        Frames(31);
        // The enemy heads left at speed 2, reaching x = -1, while Cop's scale stays 1 and the node
        // icon is mirrored to -0.06.
        Assert.Equal(-1, enemy.transform.position.x, 3);
        Assert.Equal(1, cop.localScale.x);
        Assert.Equal(-0.06f, enemy.GetComponent<Node>().icon.transform.localScale.x);
        // CharacterController.Move rewrites collisionFlags every frame, so Sides counts as a wall
        // for one frame only.
        enemy.GetComponent<CharacterController>().collisionFlags = CollisionFlags.Sides;
        Frames(30);
        // After turning, 30 frames at speed 2 bring the enemy back to x = 0, and Cop's scale flips
        // to -1.
        Assert.Equal(0, enemy.transform.position.x, 3);
        Assert.Equal(-1, cop.localScale.x);
    }

    [Fact]
    public void EnemyContactDeals35ToThePlayer()
    {
        Level();
        CheckpointAt(1);
        var player = Player();
        var enemy = Enemy(10);
        // The 61 frames presumably outlast the player's invulnerability after spawning, so the hit
        // below lands.
        Frames(61);
        enemy.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = Obj("Wall") });
        // The wall hit changes nothing; only the player hit counts, taking 100 HP down to 65.
        enemy.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = player });
        Assert.Equal(65, player.GetComponent<PlayerHealth>().HP);
    }

    [Fact]
    public void EnemyDiesAtZeroLeavesTheNodesAndIsDestroyed()
    {
        Level();
        var enemy = Enemy(0);
        Frames(1);
        var health = enemy.GetComponent<EnemyHealth>();
        var node = enemy.GetComponent<Node>();
        // 60 damage leaves 40 HP, so the enemy survives; the second 60 takes it to -20 and
        // destroys it before any further frame, removing its node from Node.AllNodes.
        health.Damage(60);
        Assert.True(enemy);
        health.Damage(60);
        Assert.False(enemy);
        Assert.DoesNotContain(node, Node.AllNodes);
    }
}
