/*
 * Reach-the-spot objective: each CheckProgress measures the distance from the FPSPlayer's
 * rigidbody to targetLocation and shows it in the objectives text. Within 5 units it completes and
 * removes the object's minimap item.
 */
using UnityEngine;

namespace QuestSystem
{
    public class LocationObjectives : QuestObjective
    {


        [SerializeField]
        private Transform targetLocation;
      
        Rigidbody player;
        
        public LocationObjectives()
        {
        
        }
        void Awake()
        {
        // Needs an FPSPlayer with a Rigidbody in the scene at Awake.
        player = FindObjectOfType<FPSPlayer>().GetComponent<Rigidbody>() ;
        }

        public override void UpdateProgress()
        {
        
        }

        public override void CheckProgress()

        {
            if (Compare(targetLocation.position, player.transform.position))
            {
                gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                isComplete = true;
            }
            else
                isComplete = false;

            base.CheckProgress();
        }
        public bool Compare(Vector3 loc, Vector3 playerPos)
        {
            var distance = Vector3.Distance(loc, playerPos);
            // The distance is floored for display: 4.7 shows as "4 M" and also counts as arrived,
            // while 12.9 shows as "12 M".
            LevelManager.Instance.Game_Elements.objectivesText.text = "Objective :\n " + Description + "\n\nDistance :" + Mathf.FloorToInt(distance)+ " M";
            if (distance <= 5f)
            {

                return true;
            }
            else
                return false;
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
