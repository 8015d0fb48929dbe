/*
 * Ends a stage when its button is clicked. It stops shooting, throws every stuck knife off as a
 * falling physics body, hides the shot knife and plays the turnplate's burst effect. It then
 * returns the turnplate to the pool and hands over to ClassicVictory.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextStage_G : MonoBehaviour
{
   
    private void Awake()
    {
        transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            KnifeHitControl_G.Instance.canShoot = false;
            for (int i = 0; i < KnifeHitControl_G.Instance.allOtherKnifes.Count; i++)
            {
                Transform other = KnifeHitControl_G.Instance.allOtherKnifes[i].transform;
                // Each knife is moved under the stage panel before the turnplate is recycled and
                // detached, so it stays out of that hierarchy.
                other.SetParent(UIManager_G.instance.GetWidget("StagePanel_P", "StagePanel_P").transform);
                other.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                other.GetComponent<Rigidbody2D>().mass = GameSettingConst_G._STAGE_KNIFE_mass;
                // The upward speed varies between 0.8 and 1.2 times the configured fall speed.
                other.GetComponent<Rigidbody2D>().velocity = Vector3.up * GameSettingConst_G._STAGE_KNIFEFALL_speed * Random.Range(0.8f, 1.2f);
                float torque = Random.Range(-10f, 10f);
                // Torque is pushed out to at least 5 in size, so every knife visibly spins. For
                // example, 2.3 becomes 5 and -4 becomes -5.
                if (Mathf.Abs(torque) <= 5)
                {
                    if (torque > 0)
                    {
                        torque = 5;
                    }
                    else
                    {
                        torque = -5;
                    }
                }
                other.GetComponent<Rigidbody2D>().AddTorque(torque, ForceMode2D.Impulse);
                // This impulse points away from the turnplate centre, scattering knives outward.
                other.GetComponent<Rigidbody2D>().AddForce(-(LoadNextStage_G.Instance.currentTurnplate.position - other.position).normalized * 30000f, ForceMode2D.Impulse);
                // With the collider off, falling knives pass through everything.
                other.GetComponent<Collider2D>().enabled = false;
            }
            KnifeHitControl_G.Instance.currentKnife.gameObject.SetActive(false);
            ImpactEffectControl_G.instance.PlayTurnplateExplodeEffect(LoadNextStage_G.Instance.currentStage.bossColor);
            // Hides the turnplate's last child before the turnplate is recycled.
            LoadNextStage_G.Instance.currentTurnplate.GetChild(LoadNextStage_G.Instance.currentTurnplate.childCount - 1).gameObject.SetActive(false);
            ObjectPoolTool_G.Instance.RecycleKnife(LoadNextStage_G.Instance.currentTurnplate.gameObject);
            KnifeHitControl_G.Instance.ClassicVictory();
        });
    }

}
