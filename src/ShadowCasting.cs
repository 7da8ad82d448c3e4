using UnityEngine;

public  class ShadowCasting : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

        
        // Shadows are only ever turned off; clearing the flag later does not restore them.
        if (!GlobalParameter.GlobalParameters.shadowCastAndRecived)
        {
            renderer.castShadows = false;
            renderer.receiveShadows = false;


        }
    }

}
