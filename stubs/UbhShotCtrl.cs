// Stand-in for UniBulletHell's shot controller: the scripts only turn it on and off
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
}
