using UnityEngine;

/// <summary>
/// Shows exactly one entry of listaDeEstados, picked by ButtonDoors.cuenta.
/// </summary>
public class lucesBoton : MonoBehaviour
{
    //Esta variable nos la imaginamos en la wikipedia de los estados del script de estados
    public int estado;
    //Usamos un GameObject array como nos imaginamos
    public GameObject[] listaDeEstados;
    //Esta variable la hemos creado para que no se llamen a los metodos continuamente
    private int estadoActual = -1;
    //Nos hemos creado un script para poner en la variable el script ButtonDoors
    public ButtonDoors buttons;

    //awake porque el sistema es importante que se ejecute pronto y no nos interesan las
    //posibles latencias de usar update o start
    private void Awake()
    {
        //Llamamos al metodo SwipeStates
        SwipeStates();
    }

    void Update()
    {
        //Hacemos lo mismo de llamar al metodo SwipeStates
        SwipeStates();
    }

    private void SwipeStates()
    {
        //Aqui hacemos que el estado sea igual al buttons que es la
        //variable que acumula los botones que tienen estos scripts de boton
        //ButtonDoors es el script general que tiene la cuenta de todos
        //los botones que se les asigna en el inspector y lo buenos que somos
        estado = buttons.cuenta;

        //Le digo mediante un if que si el estado es igual al anterior
        //no entre en el metodo para que no compruebe que la variable es igual
        //lo que nos ahorra bastantes llamadas sin saber el motivo y mejora el rendimiento
        if (estadoActual == estado)
        {
            return;
        }

        //Aqui le digo que mientras que el indice que le vaya metiendo en la y sea igual
        //al estado
        for (int i = 0; i < listaDeEstados.Length; i++)
        {
            //le digo que si es igual el obgect de la lista sera activada
            //y si no sera desactivado
            listaDeEstados[i].SetActive(i == estado);
        }
        //le doy a estado actual el valor del estado que se le ha asignado
        estadoActual = estado;
    }
}
