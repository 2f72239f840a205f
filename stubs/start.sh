#!/usr/bin/env bash
# Ordre d'arrencada: compila l'actualitzador i el substitut de ReportUpdater, copia la carpeta
# NORVOLIO de mostra a una arrel temporal nova (o fa servir l'arrel donada com a argument), serveix
# stubs/server a un port lliure de 127.0.0.1 i executa l'actualitzador des de la carpeta App/.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/../src" -nologo -v q
dotnet build "$here/ReportUpdater" -nologo -v q
root=$1
if [ -z "$root" ]; then
  root=$(mktemp -d)
  cp -r "$here/NORVOLIO/." "$root"
  mkdir -p "$root/Data"
  cp "$here/ReportUpdater/bin/Debug/net48/ReportUpdater.dll" "$root/Updates/"
fi
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 -m http.server --bind 127.0.0.1 --directory "$here/server" "$port" > /dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.1; done
export NORVOLIO_UPDATE_URL="http://127.0.0.1:$port/" NORVOLIO_INTERNET_URL="http://127.0.0.1:$port/" NORVOLIO_ROOT="$root"
echo "Arrel NORVOLIO: $root"
cd "$root/App" && mono "$here/../src/bin/Debug/net48/Actualitzador_NORVOLIO.exe"
