/*
 * On enable, shakes the image for two seconds and, only when its material is named uimat, tints it
 * red and fades it out.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Firetest : MonoBehaviour
{
    private void OnEnable()
    {
        Material mat = gameObject.GetComponent<Image>().material;
        gameObject.transform.DOShakePosition(2f, new Vector3(10f, 10f, 10f),10,90,false,true);

       if(mat.name != "uimat")
       {
            return;
       }

        mat.color = Color.red;
        mat.DOFade(0, 2f);
    }
}
