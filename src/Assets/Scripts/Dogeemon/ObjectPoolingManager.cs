/*
 * Builds fixed-size pools of inactive player and enemy shot objects once at start, then hands out
 * any shot that is currently inactive. The lists exist only after Start runs, so shots can be
 * requested only after that. The pools never grow: a shot becomes available again as soon as it is
 * deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that ran it; other scripts reach the pools through this
    /// field.
    /// </summary>
    public static ObjectPoolingManager SharedInstance;

    public List<GameObject> pooledPlayerShots;
    public GameObject playerShotToPool;
    public int playerShotAmountToPool;

    public List<GameObject> pooledEnemyShots;
    public GameObject enemyShotToPool;
    public int enemyShotAmountToPool;

    public Transform playerShotParent;
    public Transform enemyShotParent;

    private void Awake()
    {
        SharedInstance = this;
    }

    private void Start()
    {
        pooledPlayerShots = new List<GameObject>();
        for (int i = 0; i < playerShotAmountToPool; i++)
        {
            GameObject pShot = Instantiate(playerShotToPool);
            pShot.SetActive(false);
            pShot.transform.SetParent(playerShotParent);
            pShot.layer = 8;
            pooledPlayerShots.Add(pShot);
        }

        pooledEnemyShots = new List<GameObject>();
        for (int i = 0; i < enemyShotAmountToPool; i++)
        {
            GameObject eShot = Instantiate(enemyShotToPool);
            eShot.SetActive(false);
            eShot.transform.SetParent(enemyShotParent);
            eShot.layer = 8;
            pooledEnemyShots.Add(eShot);
        }
    }

    // The following returns a shot from each list if its not active

    public GameObject GetPooledPlayerShot()
    {
        // Returns the first inactive shot. For example, in a pool of 3 where shots 0 and 1 are
        // active, shot 2 is returned.
        for (int i = 0; i < pooledPlayerShots.Count; i++)
        {
            if (!pooledPlayerShots[i].activeInHierarchy)
            {
                return pooledPlayerShots[i];
            }
        }

        // Null means every pooled player shot is active, so callers must allow for receiving no
        // shot.
        return null;
    }

    public GameObject GetPooledEnemyShot()
    {
        for (int i = 0; i < pooledEnemyShots.Count; i++)
        {
            if (!pooledEnemyShots[i].activeInHierarchy)
            {
                return pooledEnemyShots[i];
            }
        }

        return null;
    }
}
