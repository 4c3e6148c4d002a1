/*
 * Exposes a tax amount, a save button and a tax label as assignable fields.
 */
using UnityEngine;

public class ReleasePublicPurseTaxThumb :MonoBehaviour
{
     public int tax; 
     public GameObject saveButton; 
     public UILabel taxText; 
     private void  OnPress ()
    { 
      
      
    } 
 

}
