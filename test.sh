#!/bin/bash
# Builds and starts the application through ./run.sh, runs the tests against it, then stops it.
cd "$(dirname "$0")"
export PORT=${PORT:-8380}
export BASE_URL=http://127.0.0.1:$PORT/
./run.sh &
app=$!
for i in $(seq 180); do curl -sf -o /dev/null "$BASE_URL" && break; sleep 1; done
dotnet test tests -nologo
status=$?
kill $app
wait $app
exit $status
