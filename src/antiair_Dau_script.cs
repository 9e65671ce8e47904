/*
 * Each frame, turns this object about its vertical axis to face TenLuaObject, keeping its own
 * height so it never tilts.
 */
using UnityEngine;

public class antiair_Dau_script : MonoBehaviour
{
    public Transform TenLuaObject;

    private void Start()
    {
    }
    
    private void Update()
    {
        if (TenLuaObject)
            transform.LookAt(new Vector3(TenLuaObject.position.x, transform.position.y, TenLuaObject.position.z));
    }


}
