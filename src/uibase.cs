/*
 * Declares the uibase class, whose only method, Init, has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class uibase  {

    
        public void Init()
        {            
        }

        
}
