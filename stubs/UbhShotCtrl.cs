// Stand-in for UniBulletHell's shot controller
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
}
