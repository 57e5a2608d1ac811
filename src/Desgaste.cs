/*
 * Each frame shows SpritesTornillo[cabeza.numUsos], so the array needs an entry for every count
 * from 0 up to numMaxUsos.
 */
using UnityEngine;
using UnityEngine.UI;
public class Desgaste : MonoBehaviour
{
    public Cabeza cabeza;
  public Sprite[] SpritesTornillo;
    public Image TornilloUI;
    void Update()
    {
        TornilloUI.sprite = SpritesTornillo[cabeza.numUsos];
    }

}
