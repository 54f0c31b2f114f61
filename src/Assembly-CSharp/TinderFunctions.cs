/*
 * Computes swipe points from two attribute arrays. A "left" swipe scores 0 and resets the three
 * combo counters. Any other direction scores by how many user attributes the partner array also
 * holds.
 */
using UnityEngine;

public class TinderFunctions : MonoBehaviour
{
    public string[] userAttributes;
    public string[] potentialPartnerAttributes;
    public int comboV;
    public int comboVI;
    public int comboVII;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public int swipe(string direction)
    {
      int score;
      if (direction=="left"){
        score=0;
        comboV=0;
        comboVI=0;
        comboVII=0;
      }else{
        score=this.getPointsMatched();
      }
            return score;
    }
    private int getPointsMatched()
    {
      int score;
      int matchedAttributeCount=0;
      int attributeCount = 5;
      for(int i=0;i<userAttributes.Length;i++){
        if (System.Array.IndexOf(potentialPartnerAttributes, userAttributes[i])>=0)
          matchedAttributeCount++;
      }
      // Only more than five shared attributes give a positive score: 6 gives 600, 3 gives
      // -(5-3)*50 = -100, and exactly 5 gives 0.
      if (matchedAttributeCount>attributeCount){
        score=matchedAttributeCount*100;
      }else{
        score = -(attributeCount-matchedAttributeCount)*50;
      }
      return score;
    }
}
