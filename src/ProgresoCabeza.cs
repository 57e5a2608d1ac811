/*
 * Shows SpritesCabeza[numElementos] each frame, so the array also needs an entry for a count of
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProgresoCabeza : MonoBehaviour
{
	
	public Jugador jugador;

	
	public Sprite[] SpritesCabeza;
	public Image CabezaUI;
void Update()
    {
        	CabezaUI.sprite = SpritesCabeza[jugador.numElementos];
    }

}
