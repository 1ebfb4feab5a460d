#!/usr/bin/env bash
set -euo pipefail
cd "$(dirname "$0")"
export ASPNETCORE_ENVIRONMENT=Development
dotnet build Security.slnx
dotnet run --no-build --project stubs/ShiftIdentity.Api &
trap 'kill $!' EXIT
dotnet run --no-build --project src/ShiftIdentity.Dashboard.Host
