/*
 * Writes its own GameObject into a shared asset when enabled, so Roboroach can find it.
 */
using UnityEngine;

public class RegistroGameObject : MonoBehaviour
{
   public GameObjectVariable registro;

   private void OnEnable() {
       registro.valor = this.gameObject;
   }

}
