/*
 * Empty component: it declares no fields and adds no behaviour to its GameObject.
 */
using UnityEngine;

public class BossDefeatPanelController_G : MonoBehaviour
{
}
