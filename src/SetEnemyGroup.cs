/*
 * Spawns as many enemies as the integer in this object's name, which must not exceed 5 (the count
 * of pos) or the prefab count. Each enemy gets a fixed local XZ offset, is lifted, and is dropped
 * onto the ground by a raycast.
 */
using UnityEngine;

public class SetEnemyGroup : MonoBehaviour
{
    int EnemyCount;
    GameObject[] EnemyPrefabs;
    Vector2[] pos = { new Vector2(5f, 5f), new Vector2(10.0f, 0.0f), new Vector2(10.0f, 10.0f), new Vector2(0f, 0f), new Vector2(0.0f, 10.0f) };
    void Start()
    {
        EnemyCount = int.Parse(transform.name);
        EnemyPrefabs = LevelManager.Instance.EnemiesPrefab;
        for (int i = 0; i < EnemyCount; i++)
        {
            GameObject insobj = Instantiate(EnemyPrefabs[i], transform);

            insobj.transform.localPosition = new Vector3(pos[i].x, insobj.transform.localPosition.y, pos[i].y);
            // Starting at y 200 with a 1000-unit ray reaches ground down to y -800; on a miss the
            // enemy stays at 200.
            insobj.transform.position = new Vector3(insobj.transform.position.x, 200f, insobj.transform.position.z);
            Ray ray = new Ray(insobj.transform.position, -Vector3.up);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000f))
            {
                insobj.transform.position = hit.point;
            }
            insobj.SetActive(true);
        }
    }
}
