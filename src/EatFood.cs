using UnityEngine;

/// <summary>
/// On the pet's mouth collider: a dragged food that touches it is eaten.
/// </summary>
public class EatFood : MonoBehaviour
{
    // Set once the tutorial's one food is bought.
    public static bool TutorijalKupio;
    // 1 once something has been eaten.
    public static int daljepojeo;

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<DragFood>() != null)
        {
            string id = col.GetComponent<Renderer>().material.mainTexture.name;
            Food food = Managers.Database.GetFood(id);

            Managers.Player.eat.IncEatValue(food.Restors);
            Managers.Inventory.RemoveItem(id);
            Destroy(col.gameObject);
            DragFood.vucemHranu = false;
            daljepojeo = 1;
        }
    }
}
