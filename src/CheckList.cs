/*
 * On start, grows this object to double size, then activates each stick object half a second
 * apart, and finally shrinks the object to nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckList : MonoBehaviour
{
    public GameObject [] stick;
  void Start(){
      StartCoroutine(Stick());
  }
  public IEnumerator Stick(){
      iTween.ScaleTo(gameObject, new Vector3(2f,2f,2f),0.5f);
      yield return new WaitForSeconds(0.5f);
      for (int i =0; i<stick.Length; i++){
          stick[i].SetActive(true);
          yield return new WaitForSeconds(0.5f);
      }
      iTween.ScaleTo(gameObject, Vector3.zero,0.5f);
  }
}
