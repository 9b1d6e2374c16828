using UnityEngine;
using System.Collections;

// The rocket soldier: while the game runs and the player lives, fires a rocket every fireInterval
// seconds, which lowers the player's health by rocketPower. GameManager plays the explosion.
public class RocketSoldierAI : MonoBehaviour {
    [System.NonSerialized]
    public static bool isRocketFire;
    public float fireInterval = 5f;
    public float rocketPower = 100f;
    public GameManager gameManager;

    private float nextFireTime;

    void Start() {
        nextFireTime = Time.time + fireInterval;
    }

    void Update() {
        if (GameManager.isPause || gameManager.playerDead || Time.time < nextFireTime)
            return;
        nextFireTime = Time.time + fireInterval;
        isRocketFire = true;
        GameManager.MAX_HEALTH -= rocketPower;
        gameManager.PlayerGotHit();
    }
}
