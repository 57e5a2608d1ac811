/*
 * Player controller. Update reads input, runs every carried piece's Funcionalidad and turns the
 * body toward the input direction; FixedUpdate then moves the Rigidbody toward the velocity the
 * input asked for. Collisions collect scrap, which is counted and shown as text, pieces, which are
 * copied onto this object, and elements, which are counted in numElementos to pick the head
 * sprite. When energy reaches zero the player goes to Manager's last respawn, pieces are repaired
 * and energy is refilled. Pressing R spends reqChatarra scrap to repair.
 */
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Jugador : MonoBehaviour
{
	
	public Text text;
	public Slider barraEnergia;
    public float tiempoInmunidad = 1.5f;
    public int numElementos;
	[Header("Componentes")]
	[SerializeField] private Rigidbody cuerpo;
	[SerializeField] private CapsuleCollider myCollider;

	[Header("Parámetros")]
	[SerializeField, Range(0f, 50f)] private float maxVelocidad;
	[SerializeField, Range(0f, 100f),Tooltip("Qué tan rápido cambia de dirección")] private float aceleracion;
	[SerializeField, Tooltip("Qué tan rápido gira el cuerpo")] private float ajusteGiro =100f;

    [Header("Ataque")]
    [SerializeField] private float distancia = 1f;


	[Header("Variables de Estado")]

	[SerializeField]private int maxEnergia = 1;
	public int energia;

	List<Pieza> piezas;
    public int chatarraActual;
    public VarInt reqChatarra;
	Vector3 velocidad;
    Vector3 velocidadDeseada;
    Vector3 direccion;
	/// <summary>
	/// Starts at 0. Each Ojos pickup adds to it, and the light range follows the total.
	/// </summary>
	float campoVision;
    bool puedeHablar;

    AudioSource audioData;
    /// <summary>
    /// This is static so Cabeza can play it through lanzarRasho without a reference. It is set in
    /// Start, so the last Jugador to start owns it.
    /// </summary>
    public static ParticleSystem particulas;
    Light myLight;

    [Header("Sprites de la cabeza")]
	public Sprite[] SpritesCabeza;
	public Image CabezaUI;

	[Header("Eventos")]
	public GameEvent eventoInicial;
	

    void Start()
    {
        inicializar();
        myLight = GetComponent<Light>();
        particulas = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        InputJugador();
        Funcionalidades();
        Giro();
    }

    private void FixedUpdate() {
        Movimiento();
    }

    void OnCollisionEnter(Collision collision)
	{
		recogerChatarra(collision);
		recogerPieza(collision);
        RecogerElementos(collision);
	}

    private void inicializar()
    {
        piezas = new List<Pieza>();
        CargarEnergia();
        // The initial event is raised only after piezas exists and energy is full.
        eventoInicial.Raise();
    }

    private void InputJugador(){
        //se obtiene la dirección
        Vector2 playerInput;
        playerInput.x = Input.GetAxis("Horizontal");
        playerInput.y = Input.GetAxis("Vertical");
        // Clamping keeps diagonals from being faster. Input (1,1) becomes about (0.71,0.71), so
        // with maxVelocidad 10 each axis asks for about 7.1.
        playerInput = Vector2.ClampMagnitude(playerInput, 1f);
        direccion = new Vector3(playerInput.x, 0f, playerInput.y);
        velocidadDeseada = new Vector3(playerInput.x, 0f, playerInput.y) * maxVelocidad;
        
        if(Input.GetKeyDown(KeyCode.LeftShift) && puedeHablar && audioData != null){
            audioData.Play(0);
            print("Debe hablar");
        }
        // The repair cost is spent only when enough scrap is held: with 7 scrap and a cost of 5, 2
        // remain.
        if(Input.GetKeyDown(KeyCode.R) && chatarraActual>=reqChatarra.valor){
            print("Chatarra: "+chatarraActual);
            chatarraActual-=reqChatarra.valor;
            Reparar();
            print("Reparacion exitosa. Nivel de chatarra =" + chatarraActual);
            text.text =chatarraActual.ToString();
        } 
    }

    private void Giro(){

        transform.LookAt(transform.position + direccion, Vector3.up);

    }

	private void Movimiento()
	{
        velocidad = cuerpo.velocity;

		//se interpola entre la velocidad actual y la velocidad deseada con respecto a la aceleración.
        float maxSpeedChange = aceleracion * Time.deltaTime;
		// Inside FixedUpdate, Time.deltaTime gives the fixed step. With aceleracion 10 and a 0.02
		// s step, speed changes by 0.2 per step, so going from 0 to 5 takes 25 steps. Y is left
		// alone, so gravity still acts.
		velocidad.x = Mathf.MoveTowards(velocidad.x, velocidadDeseada.x, maxSpeedChange);
		velocidad.z = Mathf.MoveTowards(velocidad.z, velocidadDeseada.z, maxSpeedChange);

        cuerpo.velocity = velocidad;
	}

    private void Muerte()
    {
        Respawn ultimoRespawn = Manager.GetUltimoRespawn();
        // Unity's bool test is false when no checkpoint has been touched yet or the one stored was
        // destroyed. In that case the player stays where it is.
        if(ultimoRespawn){
            ultimoRespawn.Respawnear(this);
            Reparar();
        }else{
            Debug.Log("No hay punto de respawn");
        }
        
    }
    
    
    private void CargarEnergia()
	{
        energia = maxEnergia;
        barraEnergia.value = energia;
    }

    private void Reparar()
    {
        foreach (Pieza p in piezas)
        {
            p.Reparar();
        }
        
    }

	private void recogerChatarra(Collision collision)
	{
		
        Chatarra chatarra = collision.transform.GetComponent<Chatarra>();
        
        if(chatarra)
		{
			chatarraActual +=chatarra.valor;
			// Destroy is deferred, so the scrap's value is already counted before the object
			// disappears.
			Destroy(chatarra.gameObject);
			print("Chatarra actual: "+chatarraActual);
            text.text =chatarraActual.ToString();
		}
		
	}

	private void recogerPieza(Collision collision)
    {
        Pieza myPiece = collision.transform.GetComponent<Pieza>();
        if (myPiece != null)
        {
            myPiece.ActivarEvento();
            myPiece.Reparar();
            // Reflection copies only public fields, and it runs after Reparar so the copy starts
            // with full uses. Private state on the new component starts at its defaults.
            Component tmpComp = gameObject.AddComponent(myPiece.GetType());
            foreach (FieldInfo item in myPiece.GetType().GetFields())
            {
                item.SetValue(tmpComp, item.GetValue(myPiece));
            }
            piezas.Add(tmpComp as Pieza);
            // The picked object is destroyed, leaving the copy on the player as the live piece.
            Destroy((myPiece as MonoBehaviour).gameObject);
            print("Nueva pieza!");
            numElementos++;

            // The sprite index is the count minus one, so the first pickup shows SpritesCabeza[0].
            CabezaUI.sprite = SpritesCabeza[numElementos-1];
        }
    }

    private void RecogerElementos(Collision collision)
    {
         Elemento element = collision.transform.GetComponent<Elemento>();
        if (element != null)
        {
            numElementos++;

            CabezaUI.sprite = SpritesCabeza[numElementos-1];

            // Both pickup handlers share numElementos, but only elements reset it. The pickup that
            // brings it to 4 shows sprite 3, and then the count returns to 0.
            if (numElementos >= 4)
            {
                Debug.Log("Todos los elmementos recogidos");
                numElementos = 0;
            }
        }
    }

    public IEnumerator Inmunidad()
    {
        // With the collider off, contact and trigger hits stop until the wait ends. WaitForSeconds
        // uses scaled time, so a pause lengthens it.
        if (myCollider.enabled)
        {
            myCollider.enabled = false;
        }
        yield return new WaitForSeconds(tiempoInmunidad);
        myCollider.enabled = true;
    }

    public void ReducirEnergia(int reduccion)
    {
        energia -= reduccion;
        barraEnergia.value = energia;
        // With maxEnergia 1, a single hit drops energy to 0, so the player respawns and is
        // refilled instead of getting immunity.
        if ( energia <= 0)
        {
            Muerte();
            CargarEnergia();
        }
        else
            StartCoroutine(Inmunidad());
    }

    private void Funcionalidades()
    {
        foreach (Pieza p in piezas)
        {
            p.Funcionalidad();
        }
 
    }

    public void IncrementoRadioVision(float incremento){
        campoVision+=incremento;
        myLight.range = campoVision;
    }

    public void SetPuedeHablar(bool condicion){
        puedeHablar = condicion;
        // The AudioSource is fetched here and not in Start, so speaking works only after this has
        // been called.
        audioData = GetComponent<AudioSource>();


    }

    public static void lanzarRasho(){
        // This depends on particulas having been set in some Jugador's Start.
        particulas.Play();
    }
}
