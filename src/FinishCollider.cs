/*
 * Hands control from the diver to the main player when a collider tagged Diver enters this trigger
 * while the level is still undecided. It hides the diver rig, retargets the minimap, and shows the
 * shooter controls and the enemies. Then it destroys itself.
 */
using UnityEngine;

public class FinishCollider : MonoBehaviour {
    public GameObject MainPlayer;
    public GameObject FpsControlls;
    public GameObject Enemy;
    public GameObject divercam;
    public GameObject tutorial;
    void OnTriggerEnter(Collider other) {
        Debug.Log("enter");
        if (other.tag == "Diver" && !GameManager.Instance.isLevelWinOrLose) {
            divercam.tag = "Untagged";
            other.transform.parent.gameObject.SetActive(false);
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            LevelManager.Instance.minimap.m_Target = LevelManager.Instance.PlayerMain;
            LevelManager.Instance.crossHire.SetActive(true);
            MainPlayer.SetActive(true);
            FpsControlls.SetActive(true);
            Enemy.SetActive(true);
            Destroy(gameObject);
        }
    }
}
