<Solution Engine="L6585.exe">
  <BallastSpec Line="Euro" PFC="true" ColdIgnition="false" Ta="70">
    <Lamp Name="T5 HO 54W" Power="54" Vrun="167" Iph="0.5" maxVph="300" Vign="600" CVign="900"/>
  </BallastSpec>
</Solution>
