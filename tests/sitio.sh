#!/usr/bin/env bash
# Tests the three jobs through the site as start.sh serves it. Last line: "N passed, N failed".
cd "$(dirname "$0")/.."
mkdir -p run
bash start.sh > run/sitio.log 2>&1 &
sitio=$!
trap 'kill $sitio' EXIT
u=http://localhost:8080/pages
b='ctl00$body$'
for i in $(seq 150); do kill -0 $sitio && ! curl -sf $u/Index.aspx > /dev/null || break; sleep 2; done
passed=0
failed=0

check() # nombre, patrón, página [, 1 si el patrón no debe estar]
{
    grep -q "$2" <<< "$3"
    if [ $? = "${4:-0}" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}

post() # página, campos...
{
    page=$(curl -s $u/$1)
    args=()
    for f in __VIEWSTATE __EVENTVALIDATION; do args+=(--data-urlencode "$f=$(grep -o "id=\"$f\" value=\"[^\"]*" <<< "$page" | cut -d'"' -f4)"); done
    for f in "${@:2}"; do args+=(--data-urlencode "$f"); done
    curl -s $u/$1 "${args[@]}"
}

crear() # nombre, producto
{
    post CrearTicket.aspx "${b}txtNombre=$1" "${b}txtRut=12.345.678-K" "${b}txtTelefono=912345678" "${b}txtEmail=ana@peces.cl" \
        "${b}ddlTipoCliente=Empresa" "${b}txtNombreProducto=$2" "${b}txtDescripcionProducto=No enciende" "${b}btnCrearTicket=Crear ticket"
}

check "crear: un ticket válido" "Ticket creado exitosamente." "$(crear 'José Peña' 'Bomba de agua')"
check "crear: sin nombre muestra el validador" "<li>El nombre es obligatorio.</li>" "$(crear '' 'Filtro roto')"
crear 'Ana Ruiz' 'Acuario' > /dev/null
index=$(curl -s $u/Index.aspx)
check "listar: el ticket con sus valores" "<td>Jos&#233; Pe&#241;a</td><td>12.345.678-K</td><td>912345678</td><td>ana@peces.cl</td><td>Empresa</td><td>Bomba de agua</td>" "$index"
check "listar: el ticket sin nombre no se creó" "Filtro roto" "$index" 1
r=$(post Index.aspx "__EVENTTARGET=${b}gvTickets\$ctl02\$ctl00")
check "eliminar: el mensaje" "Ticket eliminado exitosamente." "$r"
check "eliminar: la fila se va" "Bomba de agua" "$r" 1
check "eliminar: la otra queda" "Ana Ruiz" "$r"
kill $(cat run/sqlserver.pid)
check "base de datos caída" "Error al cargar los tickets" "$(curl -s $u/Index.aspx)"
[ $failed = 0 ] || tail -30 run/sitio.log
echo "$passed passed, $failed failed"
[ $failed = 0 ]
