/*
 * Enemy that chases the player with a NavMeshAgent while within radioAtaqueCucaracha. It hurts the
 * player on trigger contact and drops scrap when its lives run out. Cabeza's ray calls
 * ReducirVida, and the player reference comes from the shared GameObjectVariable.
 */
using UnityEngine.AI;
using UnityEngine;

public class Roboroach : MonoBehaviour
{
    public int vidas = 1;
    public GameObjectVariable jugadorVariable;
    GameObject mainPlayer;
    Transform playerPosition;

    NavMeshAgent agent;

    float distanciaJugador;
    public float radioAtaqueCucaracha;
    public Chatarra dropChatarra;
    public ParticleSystem particulas;
    public bool atacando;

    // Start is called before the first frame update
    void Start()
    {
        // RegistroGameObject fills the variable in OnEnable, which runs before any Start for
        // objects loaded with the scene.
        mainPlayer = jugadorVariable.valor;
    }

    // Update is called once per frame
    void Update()
    {
        playerPosition = mainPlayer.transform;
        distanciaJugador = Vector3.Distance(transform.position, playerPosition.position);

        // Outside the radius the destination is not updated, so the agent keeps heading to the
        // last point it was given.
        if (distanciaJugador <= radioAtaqueCucaracha)
        {
            agent = GetComponent<NavMeshAgent>();
            agent.destination = playerPosition.position;
            transform.LookAt(playerPosition, Vector3.up);
        }

        Ataque();
        
        
    }

    public void Movimiento()
    {


    }
    public void Ataque()
    {

        if(!atacando)
        {
            Movimiento();
        }

    }

    
    public void Regresar()
    {

    }
    public void ReducirVida(int reduccion)
    {
        vidas -= reduccion;
        if (vidas <= 0)
        {
            // Lives are clamped at 0; with vidas 1, a single ray hit kills it.
            vidas = 0;
            Morir();
        }
        
    }
    public void Morir()
    {
        // The clone of dropChatarra is moved to where the enemy stood before the enemy is
        // destroyed.
        Chatarra tmpChatarra = Instantiate(dropChatarra);
        tmpChatarra.transform.position = transform.position;
        Destroy(gameObject);
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Jugador>())
        {
            // Each entry costs the player 1 energy. After a non-lethal hit, the player's collider
            // stays off for its immunity time.
            col.GetComponent<Jugador>().ReducirEnergia(1);
            atacando = true;
            particulas.Play();
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.GetComponent<Jugador>())
        {
            atacando = false;
        }
    }
}
