#!/bin/bash
# bash uruchom.sh test – buduje program i uruchamia wszystkie testy.
# bash uruchom.sh okno – buduje i otwiera okno programu.
# Oba uruchamiają Xvfb, gdy nie ma ekranu, oraz zastępstwo usługi logowania Microsoft
# (stubs/LogowanieMicrosoft), przez które program dostaje token (https_proxy); na końcu zatrzymują
# to, co uruchomiły.
set -e
cd "$(dirname "$0")"
port="${PORT_LOGOWANIA:-18443}"
certyfikat=stubs/LogowanieMicrosoft/certyfikat
procesy=()
ekran=
trap 'kill "${procesy[@]}" 2>/dev/null; wait; rm -f "$ekran"' EXIT

if [ -z "$DISPLAY" ]; then
	ekran=$(mktemp)
	Xvfb -displayfd 3 -screen 0 1024x768x24 -nolisten tcp 3>"$ekran" >/dev/null 2>&1 &
	procesy+=($!)
	until [ -s "$ekran" ]; do kill -0 "${procesy[-1]}"; sleep 0.1; done
	export DISPLAY=":$(cat "$ekran")"
fi

dotnet build stubs/LogowanieMicrosoft -nologo -v q
if [ "$1" = okno ]; then dotnet build src -nologo -v q; else dotnet build tests -nologo -v q; fi

dotnet stubs/LogowanieMicrosoft/bin/Debug/net10.0/LogowanieMicrosoft.dll "$port" "$certyfikat" >stubs/LogowanieMicrosoft/obj/logowanie.log 2>&1 &
procesy+=($!)
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do kill -0 "${procesy[-1]}"; sleep 0.2; done
cert-sync --user "$certyfikat.pem" >/dev/null
export https_proxy="http://127.0.0.1:$port"

if [ "$1" = okno ]; then
	mono src/bin/Debug/net48/TestWysylkiOFFICE365.exe
else
	dotnet test tests --no-build
fi
